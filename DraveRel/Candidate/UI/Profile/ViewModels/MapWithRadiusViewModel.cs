using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>The travel radius chosen on the map page, in the country's unit of distance.</summary>
    public class MapWithRadiusViewModel : BaseViewModel
    {
        private int distance;
        private string kmDisplayed;

        public double MaximumDistance { get; set; }

        /// <summary>Whole units: the slider's value is rounded, and the label follows it.</summary>
        public int Distance
        {
            get => distance;
            set
            {
                SetObservableProperty(ref distance, value);
                KmDisplayed = value.ToString();
            }
        }

        public string KmDisplayed
        {
            get => kmDisplayed;
            set => SetObservableProperty(ref kmDisplayed, value);
        }

        public Task TrackUserForegistration()
        {
            return ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.WorkLocation);
        }

        public bool IsRolesAddedToProfile()
        {
            var roles = ProfileService.Instance().ProfileDetails?.roleCategory;
            return roles != null && roles.Count > 0;
        }

        /// <summary>The role the candidate applied for, looked up in the role categories.</summary>
        public async Task<RoleDetail> GetSelectedRoleDetails(int roleId)
        {
            var categories = await DataService.Instance().GetCategoryRole();
            return categories?.Where(c => c.RoleDetails != null)
                .SelectMany(c => c.RoleDetails)
                .FirstOrDefault(r => r.RoleId == roleId);
        }
    }
}
