/*
 * Shows the payroll tile once the candidate has at least one shift and at least one tax form whose
 * status is not Pending. Profile and shift data are awaited one after the other, and a single
 * PayrollTile is created on first request.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class PayrollTileConditionMatcher : TileConditionMatcher
    {
        private PayrollTile _tile;

        public override string TileTypeName => "PayrollTile";

        public override View GetViewInstance()
        {
            _tile ??= new PayrollTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var candidateProfileData = await GetProfileData();
            var shiftList = await GetShiftList();

            return shiftList is not null && shiftList.Any() &&
                candidateProfileData is not null && 
                candidateProfileData.taxForms?.Any() == true && 
                candidateProfileData.taxForms.Any(t => t.status != Models.TaxFormStatus.Pending);
        }
    }
}
