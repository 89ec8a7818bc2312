using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the job offer tile: the number of matched job offers and the line under it.
    /// </summary>
    public class JobOfferTileVM : BaseViewModel
    {
        private int _jobOfferCount;
        private string _jobOfferTileString;

        public int JobOfferCount { get => _jobOfferCount; set => SetObservableProperty(ref _jobOfferCount, value); }

        public string JobOfferTileString { get => _jobOfferTileString; set => SetObservableProperty(ref _jobOfferTileString, value); }

        public Task Init()
        {
            JobOfferCount = JobOfferService.Instance().GetMatchedjobOffers()?.Count ?? 0;
            // One offer takes the singular line.
            JobOfferTileString = Localize.GetString(JobOfferCount == 1 ? "res_cand_activedashboard_joboffersubtextSingle" : "res_cand_activedashboard_joboffersubtext");
            return Task.CompletedTask;
        }
    }
}
