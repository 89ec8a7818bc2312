/*
 * Returns a list of payslip summaries. Each has an integer id, week start and end dates as
 * strings, and total hours worked and net pay as doubles.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class PaySlipsResponse : BaseResponse
    {
        public List<PaySlipsDetails> payslips { get; set; }
    }

    public class PaySlipsDetails
    {
        public int payslipid { get; set; }
        public string weekStartDate { get; set; }
        public string weekEndDate { get; set; }
        public double totalHoursWorked { get; set; }
        public double netPay { get; set; }
    }
}
