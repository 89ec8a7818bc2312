/*
 * Shows the payment-method tile when a profile exists and its payment preference is
 * PaymentPreference.None, and reuses one PaymentMethodTile that is built on first request.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class PaymentMethodTileConditionMatcher : TileConditionMatcher
    {
        private PaymentMethodTile _tile;

        public override string TileTypeName => "PaymentMethodTile";

        public override View GetViewInstance()
        {
            _tile ??= new PaymentMethodTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var candidateProfileData = await GetProfileData();
            // A missing profile hides the tile, so the payment prompt never appears without
            // profile data.
            return candidateProfileData is not null && candidateProfileData.paymentPreference == PaymentPreference.None;
        }
    }
}
