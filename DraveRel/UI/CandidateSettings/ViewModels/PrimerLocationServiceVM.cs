using System;
using DraveRel.Candidate.Business;
using static DraveRel.Candidate.Business.LocationService;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    /// <summary>
    /// Picks the location primer's message for the current permission state: the flow, and the
    /// key of the page's FormattedString resource that explains it.
    /// </summary>
    public class PrimerLocationServiceVM
    {
        public Tuple<LocationServiceFlow, string> GetCurrentAppearingFlow()
        {
            var flow = LocationService.Instance().GetLocationStatus();
            switch (flow)
            {
                case LocationServiceFlow.Prime:
                    return Tuple.Create(flow, "AllowLocationFirstTimeText");
                case LocationServiceFlow.Popup:
                    return Tuple.Create(flow, "AllowLocationWhileUseAppText");
                case LocationServiceFlow.LocationService:
                    return Tuple.Create(flow, "LocationServicesDisabledText");
                default:
                    return Tuple.Create(flow, string.Empty);
            }
        }
    }
}
