/*
 * Requests one page of payslips by page size and page number.
 */
namespace DraveRel.ServiceModels
{
    public class PaySlipRequest
    {
        public int pagesize { get; set; }
        public int pageNumber { get; set; }
    }
}
