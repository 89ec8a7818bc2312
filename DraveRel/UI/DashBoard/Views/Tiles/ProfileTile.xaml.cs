/*
 * Dashboard tile that prompts the candidate about their profile and opens the profile or
 * leave-plan pages when tapped. Callers must await Init after construction: it loads the view
 * model's data and only then picks the control template to show. The size overrides keep the
 * shared image width in step with the tile size.
 */
using Core.Base;
using System.Threading.Tasks;
using Utilities;
using DraveRel.UI.Profile.Views;
using static NavigationFlow;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.DashBoard.Views;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class ProfileTile : BaseTile, IInitable
    {
        private ProfileTileVM vm;
        private const string ProfilePicTemplate = "ProfilePicTemplate";
        private const string VideoIntroTemplate = "VideoIntroTemplate";
        private const string ProfileCVTemplate = "ProfileCVTemplate";
        private const string AvailabilityTemplate = "AvailabilityTemplate";

        private const double DefaultImageWidth = 100;
        private const double MediumImageWidth = 95;
        private const double SmallImageWidth = 90;

        /// <summary>
        /// When vm is null the state part is empty, giving "ProfileTile - ".
        /// </summary>
        public override string Identifier => $"{nameof(ProfileTile)} - {vm?.CurrentState}";

        /// <summary>
        /// The value is read and written through base-class resource helpers keyed by the property
        /// name, not held in a field.
        /// </summary>
        public double ImageWidth
        {
            get => GetDoubleValueFromResource(nameof(ImageWidth));
            set => SetValueToResource(nameof(ImageWidth), value);
        }

        public ProfileTile()
        {
            InitializeComponent();

            // Assigned in one statement so the bindings and the code-behind share the same view
            // model instance.
            BindingContext = vm = new ProfileTileVM();

            SetLargeSizes();
        }

        public ProfileTile(CandidateProfileDetails profileData)
        {
            InitializeComponent();

            BindingContext = vm = new ProfileTileVM(profileData);

            SetLargeSizes();
        }

        /// <summary>
        /// Null when the Detail of App.mdpage is not a NavigationPage or its top page is not a
        /// BaseView.
        /// </summary>
        private BaseView currentPage { get => App.mdpage?.Detail is NavigationPage navigation ? navigation.CurrentPage as BaseView : null; }

        /// <summary>
        /// When currentPage is null, awaiting Task.CompletedTask makes the tap do nothing instead
        /// of throwing.
        /// </summary>
        async void GoUpdateProfile(object sender, System.EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                App.Profile();
            }
            else
            {
                await (currentPage?.NavigateToNextPage(new CandidateProfilePage()) ?? Task.CompletedTask);
            }
        }

        async void LeavePlan(object sender, System.EventArgs e)
        {
            await (currentPage?.NavigateToNextPage(new LeavePlan(true, Main)) ?? Task.CompletedTask);
        }

        /// <summary>
        /// The template choice depends on data that vm.Init loads, so SetProfileView must run after
        /// it.
        /// </summary>
        public async Task Init()
        {
            await vm.Init();
            SetProfileView();
        }

        /// <summary>
        /// Checks run in priority order: a present picture but an empty CV selects the CV template.
        /// </summary>
        private void SetProfileView()
        {
            ControlTemplate viewTemplate = null;

            if (vm.IsEmptyProfilePicture())
            {
                viewTemplate = Resources[ProfilePicTemplate] as ControlTemplate;
            }
            else if (vm.IsEmptyCV())
            {
                viewTemplate = Resources[ProfileCVTemplate] as ControlTemplate;
            }
            else
            {
                viewTemplate = Resources[AvailabilityTemplate] as ControlTemplate;
            }

            Container.ControlTemplate = viewTemplate;
        }
    }

    #region Adjust sizes

    partial class ProfileTile
    {
        /// <summary>
        /// Each size override calls the base first, then sets the image width: 100 large, 95
        /// medium, 90 small.
        /// </summary>
        protected override void SetLargeSizes()
        {
            base.SetLargeSizes();
            ImageWidth = DefaultImageWidth;
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();
            ImageWidth = SmallImageWidth;
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();
            ImageWidth = MediumImageWidth;
        }
    }

    #endregion
}
