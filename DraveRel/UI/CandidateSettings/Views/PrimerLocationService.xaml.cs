/*
 * Shows a popup about location services and lets a caller await the user's answer as a bool.
 * ShowDialog builds the view, and OpenPopup pushes it and waits on a TaskCompletionSource that
 * CompleteTask later resolves. The "do nothing" tap resolves it with false; a successful action
 * tap, or the view model reporting no flow left to show, resolves it with true. While the popup is
 * open, authorization changes raised by the app-setting helper re-run the flow check, so the text
 * shown follows the current state. Font and button sizes are written into page resources and
 * chosen from the page width each time a size is allocated.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utilities;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using DraveRel.UI.CandidateSettings.ViewModels;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Candidate.Business;
using Core.Base;
using static DraveRel.Candidate.Business.LocationService;
using DraveRel.Core;
using DraveRel.Core.Extensions;

namespace DraveRel.UI.CandidateSettings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrimerLocationService : BasePopupView
    {
        /// <summary>
        /// Width thresholds: widths up to 360 are small, above 360 and below 410 are medium, and
        /// 410 or more, or a width not yet positive, fall back to the large defaults.
        /// </summary>
        private const double MinMediumScreenWidth = 360;
        private const double MinLargeScreenWidth = 410;

        private const double LargeBigFont = 24;
        private const double LargeMediumFont = 18;
        private const double LargeSmallFont = 16;
        private const double LargeBtnFont = 18;
        private const double LargeBtnHeight = 50;
        private const double LargeButtonSpacing = 12;

        private const double SmallBigFont = 20;
        private const double SmallMediumFont = 14;
        private const double SmallSmallFont = 12;

        private const double MediumBtnFont = 16;
        private const double MediumBtnHeight = 45;
        private const double MediumButtonSpacing = 10;

        private const double MediumBigFont = 22;
        private const double MediumMediumFont = 16;
        private const double MediumSmallFont = 14;

        private const double SmallBtnFont = 14;
        private const double SmallBtnHeight = 42;
        private const double SmallButtonSpacing = 7;
        /// <summary>
        /// Added by the font getters on iOS only, while the setters store the raw value, so on iOS
        /// setting BigFont to 22 and reading it back gives 23.
        /// </summary>
        private const double iOSIncreaseFactor = 1;

        /// <summary>
        /// Font values live in the page resources under matching keys rather than in fields, so
        /// XAML that references those resources picks up each change.
        /// </summary>
        protected double BigFont
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                    return this.GetDoubleValueFromResourceEx("BigFont") + iOSIncreaseFactor;
                return this.GetDoubleValueFromResourceEx("BigFont");
            }
            set
            {
                this.SetValueToResourceEx("BigFont", value);
            }
        }

        protected double MediumFont
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                    return this.GetDoubleValueFromResourceEx("MediumFont") + iOSIncreaseFactor;
                return this.GetDoubleValueFromResourceEx("MediumFont");
            }
            set
            {
                this.SetValueToResourceEx("MediumFont", value);
            }
        }
        protected double SmallFont
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                    return this.GetDoubleValueFromResourceEx("SmallFont") + iOSIncreaseFactor;
                return this.GetDoubleValueFromResourceEx("SmallFont");
            }
            set
            {
                this.SetValueToResourceEx("SmallFont", value);
            }
        }

        public double BtnFont
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                    return this.GetDoubleValueFromResourceEx("BtnFont") + iOSIncreaseFactor;
                return this.GetDoubleValueFromResourceEx("BtnFont");
            }
            set
            {
                this.SetValueToResourceEx("BtnFont", value);
            }
        }
        /// <summary>
        /// Unlike the font properties, the height gets no iOS increase when read.
        /// </summary>
        public double BtnHeight
        {
            get
            {
                return this.GetDoubleValueFromResourceEx("BtnHeight");
            }
            set
            {
                this.SetValueToResourceEx("BtnHeight", value);
            }
        }

        /// <summary>
        /// Spacing is kept in a field and announced through property change notification instead of
        /// being stored as a resource.
        /// </summary>
        double _buttonSpacing = 0;
        public double ButtonSpacing
        {
            get
            {
                return _buttonSpacing;
            }
            set
            {
                if (_buttonSpacing == value)
                    return;
                _buttonSpacing = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Holds the formatted text that SetCurrentAppearingFlow picks from the page resources; it
        /// keeps its previous value when the flow's key has no matching resource.
        /// </summary>
        FormattedString _currentTextParagraph;
        public FormattedString CurrentTextParagraph
        {
            get
            {
                return _currentTextParagraph;
            }
            set
            {
                if (_currentTextParagraph == value)
                    return;
                _currentTextParagraph = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Set in OnAppearing: iOS gets App.ScreenHeight and other platforms get -1.
        /// </summary>
        double _screenHeight = 0;
        public double ScreenHeight
        {
            get
            {
                return _screenHeight;
            }
            set
            {
                if (_screenHeight == value)
                    return;
                _screenHeight = value;
                OnPropertyChanged();
            }
        }

        PrimerLocationServiceVM vm;
        IAppSettingHelper _settingHelper;
        /// <summary>
        /// Set once the view model reports no flow, so later authorization events stop re-running
        /// the check.
        /// </summary>
        bool _called;
        /// <summary>
        /// Created by OpenPopup and resolved by CompleteTask, which then clears it so repeat
        /// completions leave the result alone.
        /// </summary>
        TaskCompletionSource<bool> _TaskCompletion;

        public PrimerLocationService()
        {
            InitializeComponent();
            // The view model is also kept in a field because SetCurrentAppearingFlow asks it for
            // the current flow.
            this.BindingContext = vm = new PrimerLocationServiceVM();
            SetDefaultFonts();
            NavigationPage.SetHasNavigationBar(this, false);
            _settingHelper = DependencyService.Get<IAppSettingHelper>();
            // Subscribed here and removed in CompleteTask, which also disposes the helper's
            // location manager.
            _settingHelper.AuthorizationLocationHandler += OnAuthorizationLocationChanged;
        }

        /// <summary>
        /// Runs when location authorization changes while the popup is open, and re-reads the flow
        /// until it has ended.
        /// </summary>
        async void OnAuthorizationLocationChanged(object sender2, EventArgs e)
        {
            if (!_called)
            {
                await SetCurrentAppearingFlow();
            }
        }

        /// <summary>
        /// The view model returns a pair of a flow value and a resource key for its text. A None
        /// flow means nothing more is to be shown, so the popup closes and the caller receives
        /// true; otherwise the key selects the paragraph to display.
        /// </summary>
        async Task SetCurrentAppearingFlow()
        {
            var x = vm.GetCurrentAppearingFlow();
            if (x.Item1 == LocationServiceFlow.None)
            {
                await CompleteTask(true);
                _called = true;
                return;
            }
            if (Resources.ContainsKey(x.Item2))
            {
                CurrentTextParagraph = Resources[x.Item2] as FormattedString;
            }
        }
        /// <summary>
        /// The flow check runs on every appearing, not just the first, so the text is refreshed
        /// when the popup becomes visible again.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await SetCurrentAppearingFlow();
            ScreenHeight = Device.RuntimePlatform == Device.iOS ? App.ScreenHeight : -1;
        }
        /// <summary>
        /// Reads the page's Width property rather than the width argument. Example: a Width of 375
        /// is above 360 and below 410, so the medium values apply: BigFont 22, BtnHeight 45,
        /// ButtonSpacing 10.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (IsSmallScreen())
            {
                BigFont = SmallBigFont;
                MediumFont = SmallMediumFont;
                SmallFont = SmallSmallFont;
                BtnFont = SmallBtnFont;
                BtnHeight = SmallBtnHeight;
                ButtonSpacing = SmallButtonSpacing;
            }
            else if (IsMediumScreen())
            {
                BigFont = MediumBigFont;
                MediumFont = MediumMediumFont;
                SmallFont = MediumSmallFont;
                BtnFont = MediumBtnFont;
                BtnHeight = MediumBtnHeight;
                ButtonSpacing = MediumButtonSpacing;
            }
            else
            {
                SetDefaultFonts();
            }
        }
        /// <summary>
        /// Excludes zero and negative widths, which occur before layout, so those fall through to
        /// the defaults.
        /// </summary>
        bool IsSmallScreen()
        {
            return Width > 0 && Width <= MinMediumScreenWidth;
        }
        bool IsMediumScreen()
        {
            return Width > MinMediumScreenWidth && Width < MinLargeScreenWidth;
        }
        /// <summary>
        /// Called from the constructor so the resources hold values before the first size
        /// allocation, and again for large widths.
        /// </summary>
        void SetDefaultFonts()
        {
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            BtnFont = LargeBtnFont;
            BtnHeight = LargeBtnHeight;
            ButtonSpacing = LargeButtonSpacing;
        }

        /// <summary>
        /// Closes the popup and gives the caller false.
        /// </summary>
        async void Handle_DoNothingTapped(object sender, EventArgs args)
        {
            await CompleteTask(false);
        }

        /// <summary>
        /// Only a true result from SetLocationServices closes the popup; on false the popup stays
        /// open and the user can choose again.
        /// </summary>
        async void Handle_ActionTapped(object sender, EventArgs args)
        {
            if (await LocationService.Instance().SetLocationServices())
                await CompleteTask(true);
        }

        /// <summary>
        /// Unsubscribes first so authorization events no longer reach this view, and sets the
        /// result before popping, so the caller's await is resolved even if the pop throws and is
        /// logged below.
        /// </summary>
        async Task CompleteTask(bool isTaskCompleted)
        {
            try
            {
                if (_settingHelper != null)
                {
                    _settingHelper.AuthorizationLocationHandler -= OnAuthorizationLocationChanged;
                    _settingHelper.DisposeLocationManager();
                }
                // TrySetResult keeps a second completion from throwing, and the null check covers
                // calls made after the source was cleared.
                _TaskCompletion?.TrySetResult(isTaskCompleted);
                _TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                // This should never be happening. There may be some cases that on Different Devices the Pop popUp is not working, so this is wrapped in try catch. 
                // This catch is added to avoid any crashes in the app and it will log the exception in case exception occures. 
                Logger.Log("Checkin_Confirm_Clicked", ex, AppLogLevel.Critical, ErrorInducedIn.RENDERING, false);
            }
        }

        /// <summary>
        /// Entry point for callers: each call builds a fresh view, so state such as _called never
        /// carries over between dialogs.
        /// </summary>
        public static async Task<bool> ShowDialog()
        {
            PrimerLocationService dialog = new PrimerLocationService();
            return await dialog.OpenPopup();
        }

        /// <summary>
        /// The source is created before the push so that a completion triggered from OnAppearing
        /// during the push finds it ready.
        /// </summary>
        async Task<bool> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<bool>();
            try
            {
                await Navigation.PushPopupAsync(this);
            }
            catch (Exception ex)
            {
                // This should never be happening. There may be some cases that on Different Devices the Push popUp is not working, so this is wrapped in try catch. 
                // This catch is added to avoid any crashes in the app and it will log the exception in case exception occures. 
                Logger.Log("OpenPopup", ex, AppLogLevel.Critical, ErrorInducedIn.RENDERING, false);
            }
            // Awaited even when the push failed and was only logged.
            return await _TaskCompletion.Task;
        }
    }
}
