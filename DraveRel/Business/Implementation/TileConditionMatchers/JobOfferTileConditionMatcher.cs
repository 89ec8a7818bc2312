/*
 * Shows the job-offer tile only when GetMatchedJobOffers yields at least one offer, and reuses a
 * single JobOfferTile created on first request.
 */
using System.Linq;
using System.Threading.Tasks;
using DraveRel.UI.DashBoard.Views.Tiles;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.Business.Interface;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class JobOfferTileConditionMatcher : TileConditionMatcher
    {
        private JobOfferTile _tile;

        public override string TileTypeName => "JobOfferTile";

        public override View GetViewInstance()
        {
            _tile ??= new JobOfferTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var jobOffers = await GetMatchedJobOffers();
            // A null result and an empty sequence both count as no offers, so the tile is hidden
            // in either case.
            if (jobOffers is null || !jobOffers.Any())
            {
                return false;
            }
            return true;
        }
    }
}
