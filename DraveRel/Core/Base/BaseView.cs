/*
 * Supplies a common base page that draws a custom header bar over a gradient and places a derived
 * page's content beneath it. Assigning Contents builds the layout, and later changes to the
 * heading, bar buttons, icons and toolbar colours reach the built controls through property
 * setters and change callbacks. On each appearance the page reapplies its toolbar colours to the
 * shared navigation bar, logs a screen view, and subscribes to a screenshot message that asks the
 * user whether to report the capture. Navigation helpers share one busy flag so repeated taps
 * cannot push or pop twice. Exception helpers map exact exception types to alert texts,
 * session-expiry messages or logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using DraveRel;
using DraveRel.Core;
using DraveRel.UI.Theming;
using DraveRel.Core.CustomControls;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Candidate.Business;
using DraveRel.Utilities;
using DraveRel.Core.DependencyServices;
using DraveRel.Resources;
using Core.DependencyServices;
using DraveRel.UI.CandidateSettings.Views;
using Core.Exceptions;
using System.Net.Http;
using Microsoft.AppCenter.Analytics;
using Core.Helpers;
using Rg.Plugins.Popup.Extensions;

namespace Core.Base
{
    /// <summary>
    /// Base for app pages. A derived page sets its bar properties and then assigns Contents, which
    /// builds the header and puts the page body in the lower row.
    /// </summary>
    public class BaseView : ContentPage
    {
        #region Bindable Properties
        /// <summary>
        /// Registered as "HeadingFontSizeValue", the CLR property's name. The default 0.0 means the
        /// header uses FontSizes.MainHeadingFontsize instead.
        /// </summary>
        public static readonly BindableProperty HeadingFontSizeProperty = BindableProperty.Create("HeadingFontSizeValue", typeof(Double), typeof(BaseView), 0.0, BindingMode.TwoWay);
        public static readonly BindableProperty IsLeftBarButtonVisibleProperty = BindableProperty.Create("IsLeftBarButtonVisible", typeof(bool), typeof(BaseView), true, BindingMode.TwoWay);
        public static readonly BindableProperty IsRightBarButtonVisibleProperty = BindableProperty.Create("IsRightBarButtonVisible", typeof(bool), typeof(BaseView), true, BindingMode.TwoWay);
        public static readonly BindableProperty IsTopBarVisibleProperty = BindableProperty.Create("IsTopBarVisible", typeof(bool), typeof(BaseView), true, BindingMode.TwoWay);
        public static readonly BindableProperty LeftBarButtonImageSourceProperty = BindableProperty.Create("LeftBarButtonImageSource", typeof(string), typeof(BaseView), "", BindingMode.TwoWay);
        public static readonly BindableProperty LeftBarButtonTitleProperty = BindableProperty.Create("LeftBarButtonTitle", typeof(string), typeof(BaseView), "", BindingMode.TwoWay);
        /// <summary>
        /// Unlike the left image, this one has a change callback, so it updates the right icon even
        /// when set by a binding or SetValue rather than through the CLR setter.
        /// </summary>
        public static readonly BindableProperty RightBarButtonImageSourceProperty = BindableProperty.Create("RightBarButtonImageSource", typeof(string), typeof(BaseView), null, BindingMode.OneWay, null, OnRightBarButtonChanged);
        public static readonly BindableProperty RightBarButtonTitleProperty = BindableProperty.Create("RightBarButtonTitle", typeof(string), typeof(BaseView), "", BindingMode.TwoWay);
        /// <summary>
        /// The callback pushes the new colour to the current navigation bar at once, not just on
        /// the next appearance.
        /// </summary>
        public static readonly BindableProperty ToolbarTextColorProperty = BindableProperty.Create("ToolbarTextColor", typeof(Color), typeof(BaseView), Color.White, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((BaseView)bindable).updateToolbarTextColor());
        /// <summary>
        /// The default is read from the resource manager once, when the BaseView type is first
        /// initialized, so every page shares that starting colour.
        /// </summary>
        public static readonly BindableProperty ToolbarBackgroundColorProperty = BindableProperty.Create("ToolbarBackgroundColor", typeof(Color), typeof(BaseView), (Color)CustomResourceManager.GetResource("ToolbarBackgroundColor"), BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((BaseView)bindable).updateToolbarBackgroundColor());
        /// <summary>
        /// The callback copies the text into headerLabel once SetNavigationBar has created it.
        /// Before that, the stored value is read when the label is built.
        /// </summary>
        public static readonly BindableProperty HeadingValueProperty = BindableProperty.Create("HeadingValue", typeof(string), typeof(BaseView), "Heading", BindingMode.OneWay, null, OnHeadingValueChanged);
        /// <summary>
        /// When set before Contents is assigned, this view is placed in the left cell in place of
        /// the built-in image. It is read only in SetNavigationBar.
        /// </summary>
        public static readonly BindableProperty LeftNavBarIconProperty = BindableProperty.Create("LeftNavBarIcon", typeof(IconView), typeof(BaseView), null, BindingMode.OneWay);
        public static readonly BindableProperty RightNavBarIconProperty = BindableProperty.Create("RightNavBarIcon", typeof(IconView), typeof(BaseView), null, BindingMode.OneWay);
        #endregion

        #region Fields
        /// <summary>
        /// This is expression-bodied, so it resolves the singleton on each read. The static
        /// ToolbarBackgroundColorProperty initializer can therefore use it without depending on
        /// field order.
        /// </summary>
        private static ICustomResourceManager CustomResourceManager => DraveRel.Resources.CustomResourceManager.Instance;
        /// <summary>
        /// These starting instances let the visibility and source setters work before the bar
        /// exists. SetNavigationBar replaces both.
        /// </summary>
        private IconView backButtonImage = new IconView();
        private IconView rightButtonImage = new IconView();
        /// <summary>
        /// Each page keeps its own grid reference. It is only assigned in CreateNavigationBar, so
        /// setting IsTopBarVisible to true before Contents is set finds no grid.
        /// </summary>
        private Grid mainContainerGrid;
        // Child Declarations
        private View contents;
        /// <summary>
        /// Set by each navigation helper before it navigates and cleared only in OnAppearing. A
        /// second call made before this page appears again does nothing.
        /// </summary>
        public bool IsExcecutingNavigation = false;
        /// <summary>
        /// True while a screenshot prompt is open, so further screenshot messages are ignored until
        /// the prompt's action finishes or fails.
        /// </summary>
        private bool IsShowingAlert;
        /// <summary>
        /// Derived pages set this to false to skip both the subscription in OnAppearing and the
        /// unsubscription in OnDisappearing.
        /// </summary>
        public bool IsToregisterForScreenshotEvent = true;

        /// <summary>
        /// The mutable texts below stay empty until SetErrorMessage fills them at the start of each
        /// exception handler.
        /// </summary>
        private readonly string invalidVideo = "";
        private readonly string okMessege = "OK";
        private string alertmsg = "";
        private string bookSlotErrorHeader = "";
        private string callSupportMessage = "";
        private string CancelMessege = "";
        private string customMessage = "";
        private string forbidden = "";
        private string genericErrorMessage = "";
        private string loginFailedErrorHeader = "";
        private string networkFailed = "";
        private string noNetwork = "";
        private string openItunes = "";
        private string opFailed = "";
        private string profileLockedErrorHeader = "";
        private string retryMessege = "";
        private string sasExpired = "";
        private string serverTimeOut = "";
        private string timeOut = "";
        private string unableToBookGigErrorHeader = "";
        private string versionExpired = "";
        #endregion

        #region Properties

        public Color ToolbarTextColor
        {
            get
            {
                return (Color)GetValue(ToolbarTextColorProperty);
            }
            set
            {
                SetValue(ToolbarTextColorProperty, value);
            }
        }

        public Color ToolbarBackgroundColor
        {
            get
            {
                return (Color)GetValue(ToolbarBackgroundColorProperty);
            }
            set
            {
                SetValue(ToolbarBackgroundColorProperty, value);
            }
        }

        public string HeadingValue
        {
            get => (string)GetValue(HeadingValueProperty);
            set => SetValue(HeadingValueProperty, value);
        }

        public Double HeadingFontSizeValue
        {
            get => (Double)GetValue(HeadingFontSizeProperty);
            // The label is updated directly only when this CLR setter runs. A binding or a direct
            // SetValue stores the value without touching an already built label.
            set
            {
                SetValue(HeadingFontSizeProperty, value);
                if (headerLabel != null)
                {
                    headerLabel.FontSize = value;
                }
            }
        }

        public AndroidButton LeftBarButton { get; private set; }
        public string LeftBarButtonTitle
        {
            get => (string)GetValue(LeftBarButtonTitleProperty);
            set => SetValue(LeftBarButtonTitleProperty, value);
        }

        public string LeftBarButtonImageSource
        {
            get => (string)GetValue(LeftBarButtonImageSourceProperty);
            // Null or empty values are stored but not applied, so the image keeps its previous
            // source. As with other wrapper setters, the side effect runs only when the property
            // is set from code.
            set
            {
                SetValue(LeftBarButtonImageSourceProperty, value);
                if (!string.IsNullOrEmpty(value))
                {
                    backButtonImage.Source = value;
                }
            }
        }


        public AndroidButton RightBarButton { get; private set; }
        public string RightBarButtonImageSource
        {
            get => (string)GetValue(RightBarButtonImageSourceProperty);
            set => SetValue(RightBarButtonImageSourceProperty, value);
        }

        public string RightBarButtonTitle
        {
            get => (string)GetValue(RightBarButtonTitleProperty);
            set => SetValue(RightBarButtonTitleProperty, value);
        }

        public bool IsLeftBarButtonVisible
        {
            get => (bool)GetValue(IsLeftBarButtonVisibleProperty);
            // Updates both the icon and the transparent button that sits over it, so hiding the
            // bar button removes both the picture and the tap target.
            set
            {
                SetValue(IsLeftBarButtonVisibleProperty, value);
                if (backButtonImage != null)
                {
                    backButtonImage.IsVisible = value;
                }
                if (LeftBarButton != null)
                {
                    LeftBarButton.IsVisible = value;
                }
            }
        }

        public bool IsRightBarButtonVisible
        {
            get => (bool)GetValue(IsRightBarButtonVisibleProperty);
            set
            {
                SetValue(IsRightBarButtonVisibleProperty, value);
                if (rightButtonImage != null)
                {
                    rightButtonImage.IsVisible = value;
                }
                if (RightBarButton != null)
                {
                    RightBarButton.IsVisible = value;
                }
            }
        }

        /// <summary>
        /// Null until SetNavigationBar runs, so the heading and font-size paths check it before
        /// writing.
        /// </summary>
        public CustomLabelBold headerLabel;

        public bool IsTopBarVisible
        {
            get => (bool)GetValue(IsTopBarVisibleProperty);
            // Restores the 10/90 split that SetNavigationBar sets to 0/100 when the bar starts
            // hidden. A false value only stores the flag.
            set
            {
                SetValue(IsTopBarVisibleProperty, value);
                if (value == true && mainContainerGrid != null)
                {
                    mainContainerGrid.RowDefinitions[0].Height = new GridLength(0.1, GridUnitType.Star);
                    mainContainerGrid.RowDefinitions[1].Height = new GridLength(0.9, GridUnitType.Star);
                }
            }
        }

        public IconView LeftNavBarIcon
        {
            get { return (IconView)GetValue(LeftNavBarIconProperty); }
            set { SetValue(LeftNavBarIconProperty, value); }
        }

        public IconView RightNavBarIcon
        {
            get { return (IconView)GetValue(RightNavBarIconProperty); }
            set { SetValue(RightNavBarIconProperty, value); }
        }

        public View Contents
        {
            get => contents;
            // Builds a new outer grid and header, which replaces Content, then adds the given view
            // to column 0, row 1 of that grid. Each assignment rebuilds the whole bar from the
            // current property values, so bar properties should be set before this.
            set
            {
                CreateNavigationBar();
                SetNavigationBar();
                contents = value;
                (Content as Grid).Children.Add(Contents, 0, 1);
            }
        }

        #endregion



        #region Method
        /// <summary>
        /// The navigation bar belongs to the hosting NavigationPage and is shared by every page in
        /// its stack. Writing to it here, and again on each appearance, lets each page show its own
        /// text colour. It works whether the app's main page is a MasterDetailPage, whose Detail is
        /// cast to NavigationPage, or a NavigationPage. Any other main page gets only the stored
        /// value.
        /// </summary>
        private void updateToolbarTextColor()
        {
            SetValue(NavigationPage.BarTextColorProperty, ToolbarTextColor);
            if (Application.Current.MainPage == null) return;
            if (Application.Current.MainPage is MasterDetailPage md)
            {
                ((NavigationPage)md.Detail).BarTextColor = ToolbarTextColor;
            }
            else if (Application.Current.MainPage is NavigationPage mainPageNavPage)
            {
                mainPageNavPage.BarTextColor = ToolbarTextColor;
            }
        }

        /// <summary>
        /// Same flow as updateToolbarTextColor, but for the bar background colour.
        /// </summary>
        private void updateToolbarBackgroundColor()
        {
            SetValue(NavigationPage.BarBackgroundColorProperty, ToolbarBackgroundColor);
            if (Application.Current.MainPage == null) return;
            if (Application.Current.MainPage is MasterDetailPage md)
            {
                ((NavigationPage)md.Detail).BarBackgroundColor = ToolbarBackgroundColor;
            }
            else if (Application.Current.MainPage is NavigationPage mainPageNavPage)
            {
                mainPageNavPage.BarBackgroundColor = ToolbarBackgroundColor;
            }
        }

        /// <summary>
        /// Colours are reapplied before the base call so a page returned to by a back navigation
        /// restores its own bar look. The event name is the runtime type, so each derived page logs
        /// under its own class name. Clearing IsExcecutingNavigation here re-enables the navigation
        /// helpers after returning to this page.
        /// </summary>
        protected override void OnAppearing()
        {
            updateToolbarTextColor();
            updateToolbarBackgroundColor();
            base.OnAppearing();
            TrackEventLog(GetType().Name);
            IsExcecutingNavigation = false;

            if (IsToregisterForScreenshotEvent)
            {
                SubscribeScreenshotEvent();
            }
        }

        /// <summary>
        /// Registers the screenshot callback each time the page appears. OnDisappearing removes it,
        /// so normally only the visible page reacts.
        /// </summary>
        private void SubscribeScreenshotEvent()
        {
            try
            {

                // The subscriber key is string.Empty rather than the page, so
                // UnsubscribeScreenshotEvent matches it by that same key and not by page instance.
                MessagingCenter.Subscribe<string>(string.Empty, "CaptureScreenshotEvent", (sender) =>
                {
                    try
                    {
                        // The flag is set before the handler runs, so a burst of screenshot
                        // messages produces a single prompt.
                        if (!IsShowingAlert)
                        {
                            IsShowingAlert = true;
                            ScreenshotCaptureEventHandler();
                        }
                    }
                    catch (Exception ex)
                    {
                        IsShowingAlert = false;
                        Logger.Log("OnAppearing", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log("OnAppearing", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Shows a confirm prompt and passes the answer to ScreenShotAction. IsShowingAlert is
        /// cleared on every path, including when either level fails, so later screenshots can
        /// prompt again.
        /// </summary>
        private void ScreenshotCaptureEventHandler()
        {
            try
            {
                // The alert is shown from the main thread because the message may arrive on
                // another thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        bool isPopUpAccepted = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_screenshortAlertTitle"), Localize.GetString("res_screenshortAlertMsg"), Localize.GetString("res_screenshortAlert_Ok"), Localize.GetString("res_screenshortAlert_Cancel"));
                        // On Android only, waits 500 ms after the prompt closes before capturing
                        // or cancelling. On other platforms it goes straight on.
                        if (Device.RuntimePlatform == "Android")
                        {
                            await Task.Delay(500);
                        }

                        await ScreenShotAction(isPopUpAccepted);
                        IsShowingAlert = false;
                    }
                    catch (Exception ex)
                    {
                        IsShowingAlert = false;
                        Logger.Log("ScreenshotCaptureEvent DisplayAlert", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
                    }
                });
            }
            catch (Exception ex)
            {
                IsShowingAlert = false;
                Logger.Log("ScreenshotCaptureEventHandler", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// On acceptance, captures the screen through the platform service and opens a popup with
        /// the capture and the page's type name. On refusal, it reports a cancelled screenshot
        /// instead. Failures are logged and not rethrown.
        /// </summary>
        public async Task ScreenShotAction(bool isPopUpAccepted)
        {
            try
            {
                if (isPopUpAccepted)
                {
                    string pageTitle = this.GetType().Name;
                    // A null capture means nothing is shown, and no cancellation is sent either.
                    var capturedScreenShot = DependencyService.Get<IScreenshotService>().CaptureScreenShot();
                    if (capturedScreenShot != null)
                    {
                        await Navigation.PushPopupAsync(new ScreenShotTakenPopUp(pageTitle, capturedScreenShot));
                    }
                }
                else
                {
                    CancelScreenshot();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScreenShotAction", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Reports a declined screenshot by uploading an empty byte array, an empty name and a
        /// false flag.
        /// </summary>
        private void CancelScreenshot()
        {
            try
            {
                // The upload runs on the thread pool and is not awaited, so the prompt flow does
                // not wait for it. The surrounding try covers only starting the task.
                Task.Run(async () => await ProfileService.Instance().UploadScreenshot(new byte[] { }, string.Empty, false));
            }
            catch (Exception ex)
            {
                Logger.Log("CancelScreenshot", ex, AppLogLevel.Critical, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Unsubscribing before the base call stops a hidden page from answering screenshot
        /// messages meant for the page now on screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (IsToregisterForScreenshotEvent)
            {
                UnsubscribeScreenshotEvent();
            }

            base.OnDisappearing();
        }

        /// <summary>
        /// Static because the subscription key is string.Empty and not tied to the page instance.
        /// </summary>
        private static void UnsubscribeScreenshotEvent()
        {
            try
            {
                MessagingCenter.Unsubscribe<string>(string.Empty, "CaptureScreenshotEvent");
            }
            catch (Exception ex)
            {
                Logger.Log("UnsubscribeScreenshotEvent", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }


        /// <summary>
        /// Pushes the page unless a navigation from this page is already running. The flag stays
        /// set after the push and is cleared in OnAppearing when this page shows again. Exceptions
        /// are logged, not thrown.
        /// </summary>
        public async Task NavigateToNextPage(Page page)
        {
            try
            {
                if (!IsExcecutingNavigation)
                {
                    IsExcecutingNavigation = true;
                    await Navigation.PushAsync(page);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigateToNextPage", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }

        /// <summary>
        /// Pops only when Navigation and its stack exist and the stack is not empty, and no other
        /// navigation from this page is in progress.
        /// </summary>
        public async Task NavigateBackToPreviousPage()
        {
            try
            {
                if (!IsExcecutingNavigation && Navigation != null && Navigation.NavigationStack != null && Navigation.NavigationStack.Count > 0)
                {
                    IsExcecutingNavigation = true;
                    // Yields once before the pop so the pop runs as a continuation, not inside the
                    // caller's synchronous part.
                    await Task.Delay(1);
                    await Navigation.PopAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigateBackToPreviousPage", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }

        /// <summary>
        /// Modal push guarded by the same shared flag as the stack helpers, so a modal and a stack
        /// navigation cannot start together from this page.
        /// </summary>
        public async Task NavigateToPopup(Page page)
        {
            try
            {
                if (!IsExcecutingNavigation)
                {
                    IsExcecutingNavigation = true;
                    await Navigation.PushModalAsync(page);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigateToPopup", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }

        /// <summary>
        /// Pops the top modal page under the shared navigation flag.
        /// </summary>
        public async Task NavigatePopout()
        {
            try
            {
                if (!IsExcecutingNavigation)
                {
                    IsExcecutingNavigation = true;
                    await Navigation.PopModalAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigatePopout", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }

        /// <summary>
        /// Pops to the first page of the stack under the shared navigation flag.
        /// </summary>
        public async Task NavigateToRootPage()
        {
            try
            {
                if (!IsExcecutingNavigation)
                {
                    IsExcecutingNavigation = true;
                    await Navigation.PopToRootAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigateToRootPage", ex, AppLogLevel.Critical, ErrorInducedIn.Platform);
            }
        }

        /// <summary>
        /// Removes every stack page whose exact runtime type is in the list. Derived types of a
        /// listed type are kept. For example, stack [Home, A, B, C] with list {A, B} leaves [Home,
        /// C]. Several pages of one listed type are all removed.
        /// </summary>
        public void RemovePagesFromStack(List<Type> pageTypesToRemove)
        {
            List<Page> navigationModelList = Navigation.NavigationStack.ToList();
            if (navigationModelList != null && navigationModelList.Any())
            {
                // The list is a copy of the stack, so pruning it and then removing pages does not
                // change the collection being iterated.
                navigationModelList.RemoveAll(x => !pageTypesToRemove.Contains(x.GetType()));
                if (navigationModelList.Any())
                {
                    foreach (var navigationModel in navigationModelList)
                    {
                        Navigation.RemovePage(navigationModel);
                    }
                }
            }
        }

        /// <summary>
        /// Writes straight to the label because it is not bound to HeadingValue. Before the bar
        /// exists, the new text is picked up when the label is built.
        /// </summary>
        private static void OnHeadingValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (BaseView)bindable;
            var value = (string)newValue;
            if (view.headerLabel != null)
            {
                view.headerLabel.Text = value;
            }
        }

        /// <summary>
        /// Changes the source of whichever right image is current, including a supplied
        /// RightNavBarIcon. It does not add the image to the grid if SetNavigationBar left it out.
        /// </summary>
        private static void OnRightBarButtonChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as BaseView;
            var value = (string)newValue;
            view.rightButtonImage.Source = value;
        }

        /// <summary>
        /// Only makes the outer grid with a 10% bar row over a 90% content row. SetNavigationBar
        /// fills it and makes it the page content, so the two must run in that order.
        /// </summary>
        private void CreateNavigationBar()
        {
            Grid mainContainerGrid = new Grid();
            mainContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.1, GridUnitType.Star) });
            mainContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.9, GridUnitType.Star) });
            this.mainContainerGrid = mainContainerGrid;
        }

        /// <summary>
        /// Builds the header from the current property values and sets it as Content. Both bar
        /// images and buttons and headerLabel are replaced, so references held from an earlier
        /// build no longer belong to the page.
        /// </summary>
        public void SetNavigationBar()
        {
            Grid innerContainerGrid = new Grid();
            // All header items go in the lower 70% row, leaving the top 30% empty. The columns
            // give 15% to each bar button and 70% to the title.
            innerContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.3, GridUnitType.Star) });
            innerContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.7, GridUnitType.Star) });

            innerContainerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.15, GridUnitType.Star) });
            innerContainerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.7, GridUnitType.Star) });
            innerContainerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.15, GridUnitType.Star) });

            // The gradient and the inner grid share cell (0,0). Added in that order, the controls
            // are drawn over the gradient.
            GradientView headerGradientView = new GradientView()
            {
                StartColor = ResourceManager.Instance.GetColor("emerald"),
                EndColor = Colors.BackgroundEndColor,
                Horizontal = true
            };

            // A supplied LeftNavBarIcon is used as is. Otherwise a fresh image takes
            // LeftBarButtonImageSource, which may be the default empty string.
            if (LeftNavBarIcon != null)
            {
                backButtonImage = LeftNavBarIcon;
            }
            else
            {
                backButtonImage = new IconView();
                backButtonImage.Source = LeftBarButtonImageSource;
            }

            backButtonImage.HorizontalOptions = LayoutOptions.CenterAndExpand;
            backButtonImage.IsVisible = IsLeftBarButtonVisible;

            // A transparent 50-unit button added to the same cell after the icon, so it lies over
            // the icon and receives the taps. Callers attach their handler to LeftBarButton.
            LeftBarButton = new AndroidButton();
            LeftBarButton.VerticalOptions = LayoutOptions.FillAndExpand;
            LeftBarButton.HorizontalOptions = LayoutOptions.Start;
            LeftBarButton.BackgroundColor = Color.Transparent;
            LeftBarButton.WidthRequest = 50;
            LeftBarButton.IsVisible = IsLeftBarButtonVisible;

            // The right side follows the same pattern: a supplied RightNavBarIcon wins over
            // RightBarButtonImageSource.
            if (RightNavBarIcon != null)
            {
                rightButtonImage = RightNavBarIcon;
            }
            else
            {
                rightButtonImage = new IconView();
                rightButtonImage.Source = RightBarButtonImageSource;
            }

            rightButtonImage.VerticalOptions = LayoutOptions.FillAndExpand;
            rightButtonImage.HorizontalOptions = LayoutOptions.Center;
            rightButtonImage.IsVisible = IsRightBarButtonVisible;

            RightBarButton = new AndroidButton();
            RightBarButton.VerticalOptions = LayoutOptions.Center;
            RightBarButton.HorizontalOptions = LayoutOptions.End;
            RightBarButton.BackgroundColor = Color.Transparent;
            RightBarButton.WidthRequest = 50;
            // With a title, the right button shows bold white text with a 12-unit right margin
            // instead of being a blank overlay.
            if (!string.IsNullOrEmpty(RightBarButtonTitle))
            {
                RightBarButton.Text = RightBarButtonTitle;
                RightBarButton.TextColor = Color.White;
                RightBarButton.FontAttributes = FontAttributes.Bold;
                RightBarButton.Margin = new Thickness(0, 0, 12, 0);
            }
            RightBarButton.IsVisible = IsRightBarButtonVisible;

            headerLabel = new CustomLabelBold();
            headerLabel.TextColor = Color.White;
            headerLabel.VerticalOptions = LayoutOptions.Center;
            // A stored size of exactly 0.0, the property default, selects the shared heading size.
            // Any other value is used as given.
            headerLabel.FontSize = HeadingFontSizeValue == 0.0 ? FontSizes.MainHeadingFontsize : HeadingFontSizeValue;
            headerLabel.FontFamily = "AvenirNext-DemiBold";
            headerLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            headerLabel.Text = HeadingValue;
            headerLabel.LineBreakMode = LineBreakMode.TailTruncation;

            // Left icon, left button and title share row 1 of their columns. The right side is
            // filled only as the conditions below allow.
            innerContainerGrid.Children.Add(backButtonImage, 0, 1);
            innerContainerGrid.Children.Add(LeftBarButton, 0, 1);
            innerContainerGrid.Children.Add(headerLabel, 1, 1);
            // The right image is added only when there is a source string or a supplied icon, so
            // an empty right column holds no empty image.
            if (!string.IsNullOrEmpty(RightBarButtonImageSource) || RightNavBarIcon != null)
            {
                innerContainerGrid.Children.Add(rightButtonImage, 2, 1);
            }
            // The right button is added only if it is visible when the bar is built. Setting
            // IsRightBarButtonVisible later changes it only when it was added here.
            if (IsRightBarButtonVisible) innerContainerGrid.Children.Add(RightBarButton, 2, 1);

            // A hidden bar collapses the bar row to zero and gives the content the full height.
            // The bar controls are still built.
            if (IsTopBarVisible != true)
            {
                mainContainerGrid.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Star);
                mainContainerGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            }

            mainContainerGrid.RowSpacing = 0d;
            mainContainerGrid.Children.Add(headerGradientView, 0, 0);
            mainContainerGrid.Children.Add(innerContainerGrid, 0, 0);

            // Replacing Content drops any earlier layout. The Contents setter then adds the body
            // to this new grid.
            Content = mainContainerGrid;
        }

        /// <summary>
        /// Entry point for page error handling. The caller's member, file and line are captured
        /// here and passed on explicitly, so logs name the original caller and not this method. The
        /// return value is true only when the user picks the affirmative button of an alert that
        /// offers one.
        /// </summary>
        public async Task<bool> HandleExceptionAlert(Exception exception, bool retryRequired = false, ErrorInducedIn errorInducedIn = default(ErrorInducedIn), string title = "", [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = -1)
        {
            var exceptionAlertStatus = false;
            if (retryRequired)
            {
                exceptionAlertStatus = await HandleRetryExceptions(exception, errorInducedIn, memberName, sourceFilePath, lineNumber);
            }
            else
            {
                exceptionAlertStatus = await HandleOkExceptions(exception, title, errorInducedIn, memberName, sourceFilePath, lineNumber);
            }

            return exceptionAlertStatus;
        }



        /// <summary>
        /// Offers Retry and Cancel for connection, timeout and operation errors and returns the
        /// user's choice. Other known errors show a single-button alert, send a message, or open
        /// the store, and return false. Unmatched errors are logged only.
        /// </summary>
        private async Task<bool> HandleRetryExceptions(Exception exception, ErrorInducedIn errorInducedIn, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = -1)
        {
            Boolean status = false;
            SetErrorMessage();

            // Matching uses GetType() == typeof, so only the exact type matches. A subclass of a
            // listed exception falls through to the inner-exception checks or the log.
            if (exception.GetType() == typeof(NetworkFailedException))
            {
                status = await DisplayAlert(alertmsg, networkFailed, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(NotConectedToAnyNetworkException))
            {
                status = await DisplayAlert(alertmsg, noNetwork, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(ServiceDownTimeException))
            {
                status = await DisplayAlert(alertmsg, exception.Message, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(HttpRequestException))
            {
                status = await DisplayAlert(alertmsg, customMessage, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(ServerTimeOutException))
            {
                status = await DisplayAlert(alertmsg, exception.Message, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(OperationFailedException))
            {
                status = await DisplayAlert(opFailed, exception.Message, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(RecordNotFoundException))
            {
                status = await DisplayAlert(opFailed, exception.Message, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(TimeoutException))
            {
                status = await DisplayAlert(timeOut, exception.Message, retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(UnauthorizedAccessException))
            {
                // Sends "TokenExpired" with string.Empty as sender. Whatever subscribes to that
                // message handles the expired session, and no alert is shown here.
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.GetType() == typeof(VersionNotFoundException))
            {
                // Shows a one-button sheet, then treats the exception message as the store URL to
                // open. A blank message only logs in DeviceOpenUri.
                await DisplayActionSheet(versionExpired, null, null, openItunes);
                var storeUrl = exception.Message;
                DeviceOpenUri(storeUrl);
                MessagingCenter.Send(string.Empty, "This version is no longer supported.");
            }
            else if (exception.GetType() == typeof(ForbiddenException))
            {
                // Three-argument DisplayAlert calls in this class bind to the private overload,
                // which shows the alert on Application.Current.MainPage and returns no choice, so
                // status stays false.
                await DisplayAlert(alertmsg, forbidden, CancelMessege);
            }
            else if (exception.GetType() == typeof(SasExpiryException))
            {
                await DisplayAlert(sasExpired, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(AlreadyHiredForAnotherJobException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(PositionAlreadyClosedJobException))
            {
                await DisplayAlert(opFailed, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(FailedToViewOfferException))
            {
            }
            else if (exception.GetType() == typeof(SlotAlreadyFilledJobException))
            {
                await DisplayAlert(bookSlotErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(DuplicateHireException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(ShiftsOverlappingException))
            {
                await DisplayAlert(opFailed, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(AccountLockException))
            {
                // Uses the platform alert service so the locked-account prompt can return the
                // user's choice between calling support and cancelling.
                status = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(profileLockedErrorHeader, exception.Message, callSupportMessage, CancelMessege);
            }
            else if (exception.GetType() == typeof(InvalidCredentialsException))
            {
                await DisplayAlert(loginFailedErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(UnauthorizedAccessException))
            {
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(NotConectedToAnyNetworkException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(ServiceDownTimeException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(OperationFailedException))
            {
                await DisplayAlert(opFailed, exception.InnerException.Message, CancelMessege);
            }
            else
            {
                // Unmatched exceptions are logged with the caller data passed in and produce no
                // alert, so the method returns false.
                Logger.Log("SWW", exception, AppLogLevel.Error, errorInducedIn, false, "", memberName, sourceFilePath, lineNumber);
            }
            return status;
        }

        /// <summary>
        /// Trims the URL before opening it. A null, empty or whitespace URL is logged at error
        /// level instead of opened.
        /// </summary>
        public void DeviceOpenUri(string storeUrl)
        {
            if (!string.IsNullOrWhiteSpace(storeUrl))
                Xamarin.Forms.Device.OpenUri(new Uri(storeUrl.Trim()));
            else
                Logger.Log("OpenUri", "DeviceOpenUri", AppLogLevel.Error, ErrorInducedIn.DeviceLevel);
        }


        /// <summary>
        /// Asks the user to rate the app when VerifyAppstoreRating allows it and the platform
        /// service's own RateApp reports false. The platform picks which message text is shown.
        /// Accepting records the rating state and opens the store page. Any exception, such as a
        /// non-numeric stored count, is logged.
        /// </summary>
        public async Task RateApp(string title = "Rate our App", string androidmessages = "message", string iOSMessage = "message", string okAction = "Rate now", string cancelAction = "May be later")
        {
            try
            {
                string message = string.Empty;
                if (Device.RuntimePlatform == Device.Android)
                {
                    message = androidmessages;
                }
                else
                {
                    message = iOSMessage;
                }
                // Because of short-circuit evaluation, VerifyAppstoreRating always runs and
                // updates its counter first, and the platform RateApp call runs only when that
                // returns true.
                if (VerifyAppstoreRating() && DependencyService.Get<INotificationDependancy>().RateApp() == false)
                {
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                    {

                        if (await DisplayAlert(title, message, okAction, cancelAction))
                        {
                            // Marks the app as rated for this version and resets the counter, so
                            // VerifyAppstoreRating returns false until the count rises past 2
                            // under a newer version.
                            Settings.applySettings("ratedInAppStore", "true");
                            Settings.applySettings("lastratedAppVersion", Api.AppVersion);
                            Settings.applySettings("ratedcount", "0");
                            Device.OpenUri(new Uri(GetAppRatingStoreURL()));
                            Logger.Log("Navigated to appstore", "Id :" + Common.GetUserUniqueId());
                        }
                        else
                        {
                            Logger.Log("Not Navigated to appstore", "id :" + Common.GetUserUniqueId());
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("RateApp", ex, AppLogLevel.Error);
            }
        }
        /// <summary>
        /// Returns true while the app is not yet rated and updates a call counter in settings.
        /// Missing keys are first filled with "false" and "0".
        /// </summary>
        private bool VerifyAppstoreRating()
        {
            bool status = false;

            if (string.IsNullOrWhiteSpace(Settings.getSettings("ratedInAppStore")))
            {
                Settings.applySettings("ratedInAppStore", "false");
            }
            if (string.IsNullOrWhiteSpace(Settings.getSettings("ratedcount")))
            {
                Settings.applySettings("ratedcount", "0");
            }
            // The counter resets only when it is above 2 and the stored version differs from the
            // current one. For example, after rating with ratedcount "0", three calls store 1, 2
            // and 3. On the fourth, if the version has changed, the counter goes to "0" and rated
            // becomes "false", so the prompt is offered again. With the same version, the counter
            // keeps growing.
            if (Convert.ToInt32(Settings.getSettings("ratedcount")) > 2 && Settings.getSettings("lastratedAppVersion") != Api.AppVersion)
            {
                Settings.applySettings("ratedcount", "0");
                Settings.applySettings("ratedInAppStore", "false");
            }
            else
            {
                int count = Convert.ToInt32(Settings.getSettings("ratedcount")) + 1;
                Settings.applySettings("ratedcount", count.ToString());
            }
            // Every call that finds rated still "false" returns true, whatever the counter value.
            if (Settings.getSettings("ratedInAppStore").Equals("false"))
            {
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Picks the store link from the platform and Logger.AppName. Any other combination returns
        /// an empty string.
        /// </summary>
        private string GetAppRatingStoreURL()
        {
            var deviceStoreURL = "";
            if (Device.RuntimePlatform == Device.iOS && Logger.AppName == "Candidate")
            {
                deviceStoreURL = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=CANDIDATE_APP_STORE_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1";
            }
            else if (Device.RuntimePlatform == Device.iOS && Logger.AppName == "Client")
            {
                deviceStoreURL = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=CLIENT_APP_STORE_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1";
            }
            else if (Device.RuntimePlatform == Device.Android && Logger.AppName == "Candidate")
            {
                deviceStoreURL = "https://play.google.com/store/apps/details?id=com.example.worker&hl=en";
            }
            else if (Device.RuntimePlatform == Device.Android && Logger.AppName == "Client")
            {
                deviceStoreURL = "https://play.google.com/store/apps/details?id=com.example.client&hl=en";
            }
            return deviceStoreURL;
        }

        /// <summary>
        /// Counterpart of HandleRetryExceptions with a single OK button. The title argument is used
        /// for the password-reset, account-removal and video-size errors. Only the locked-account
        /// prompt sets status, so the result is true only when the user picks Call Support there.
        /// </summary>
        private async Task<bool> HandleOkExceptions(Exception exception, string title, ErrorInducedIn errorInducedIn, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int lineNumber = -1)
        {
            Boolean status = false;
            SetErrorMessage();

            if (exception.GetType() == typeof(NetworkFailedException))
            {
                // These alerts go through the private three-argument overload to the main page, so
                // no choice is returned.
                await DisplayAlert(alertmsg, networkFailed, okMessege);
            }
            else if (exception.GetType() == typeof(NotConectedToAnyNetworkException))
            {
                await DisplayAlert(alertmsg, noNetwork, okMessege);
            }
            else if (exception.GetType() == typeof(ServiceDownTimeException))
            {
                await DisplayAlert(alertmsg, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(HttpRequestException))
            {
                await DisplayAlert(alertmsg, customMessage, okMessege);
            }
            else if (exception.GetType() == typeof(ServerTimeOutException))
            {
                await DisplayAlert(alertmsg, serverTimeOut, okMessege);
            }
            else if (exception.GetType() == typeof(OperationFailedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(WebRequestFailedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(RecordNotFoundException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(OrderCancelOrClosedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(DataConflictException))
            {
                await DisplayAlert(alertmsg, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(ForgotPasswordInvalidUserException))
            {
                await DisplayAlert(title, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(RemoveAccountPendingActionsException))
            {
                await DisplayAlert(title, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(UnauthorizedAccessException))
            {
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.GetType() == typeof(VersionNotFoundException))
            {
                await DisplayActionSheet(versionExpired, null, null, openItunes);
                var storeUrl = exception.Message;
                DeviceOpenUri(storeUrl);
            }
            else if (exception.GetType() == typeof(ForbiddenException))
            {
                await DisplayAlert(alertmsg, forbidden, okMessege);
            }
            else if (exception.GetType() == typeof(SasExpiryException))
            {
                await DisplayAlert(sasExpired, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(InvalidVideoSizeException))
            {
                await DisplayAlert(title, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(AlreadyHiredForAnotherJobException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(ShiftsOverlappingException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(PositionAlreadyClosedJobException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(FailedToViewOfferException))
            {
            }
            else if (exception.GetType() == typeof(SlotAlreadyFilledJobException))
            {
                await DisplayAlert(bookSlotErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(DuplicateHireException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(AccountLockException))
            {
                // The second button here is OK, not Cancel, so a false result means the user
                // dismissed the prompt.
                status = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(profileLockedErrorHeader, exception.Message, callSupportMessage, okMessege);
            }
            else if (exception.GetType() == typeof(InvalidCredentialsException))
            {
                await DisplayAlert(loginFailedErrorHeader, exception.Message, okMessege);
            }
            else if (exception.InnerException != null)
            {
                // When an inner exception exists but matches none of these types, the outer
                // exception is logged.
                if (exception.InnerException.GetType() == typeof(UnauthorizedAccessException))
                {
                    MessagingCenter.Send(string.Empty, "TokenExpired");
                }
                else if (exception.InnerException.GetType() == typeof(NotConectedToAnyNetworkException))
                {

                }
                else if (exception.InnerException.GetType() == typeof(ServiceDownTimeException))
                {

                }
                else if (exception.InnerException.GetType() == typeof(OperationFailedException))
                {
                    await DisplayAlert(opFailed, exception.InnerException.Message, okMessege);
                }
                else
                {
                    Logger.Log("SWW", exception, AppLogLevel.Error, errorInducedIn, false, "", memberName, sourceFilePath, lineNumber);
                }
            }
            else
            {
                // Reached only when neither the outer type matched nor an inner exception exists.
                Logger.Log("SWW", exception, AppLogLevel.Error, errorInducedIn, false, "", memberName, sourceFilePath, lineNumber);
            }
            return status;
        }

        /// <summary>
        /// Sets the texts again on every handler call. alertmsg is set to an empty string, so
        /// alerts that use it as a title show no title.
        /// </summary>
        private void SetErrorMessage()
        {
            timeOut = "Timeout";
            retryMessege = "Retry";
            CancelMessege = "Cancel";
            networkFailed = "We are temporarily unable to reach the server. Please retry after some time";
            serverTimeOut = "We are temporarily unable to reach the server. Please retry after some time";
            opFailed = "Operation Failed";
            alertmsg = "";
            forbidden = "Oops! It appears that you do not have sufficient privileges to complete this task";
            sasExpired = "Resources Expired";
            genericErrorMessage = "Something went wrong. Please try after some time.";
            openItunes = "Download new version of the app";
            versionExpired = "Version Expired!";
            customMessage = "We are temporarily unable to reach the server. Please retry after some time";
            noNetwork = "You are not connected to any active network.";
            bookSlotErrorHeader = "Unable to book";
            unableToBookGigErrorHeader = "Unable to Book Gig";
            loginFailedErrorHeader = "Login Failed";
            profileLockedErrorHeader = "Your Profile is Locked";
            callSupportMessage = "Call Support";
        }

        /// <summary>
        /// Logs the screen to App Center and sets the Firebase screen name. Failures from either
        /// are caught and logged, so page appearance is not interrupted.
        /// </summary>
        public static void TrackEventLog(string PageName)
        {
            try
            {
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent(PageName);
                LogFirebaseScreenName(PageName);
            }
            catch (Exception ex)
            {
                Logger.Log("Baseview - AppCenterTrackEvent", ex, AppLogLevel.Critical, ErrorInducedIn.Framework);
            }
        }


        /// <summary>
        /// Sends a named App Center event with extra properties. Failures are logged, not thrown.
        /// </summary>
        public void TrackEventLogWithData(string EventName, Dictionary<string, string> data)
        {
            try
            {
                Analytics.TrackEvent(EventName, data);
            }
            catch (Exception ex)
            {
                Logger.Log("Baseview - AppCenterTrackEvent", ex, AppLogLevel.Critical, ErrorInducedIn.Framework);
            }
        }

        /// <summary>
        /// Shows the alert on the application's main page, not on this page, and discards any
        /// result. Being declared here, it is chosen over the inherited three-argument overload for
        /// calls within this class.
        /// </summary>
        private async Task DisplayAlert(string title, string message, string cancel)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, cancel);
        }

        /// <summary>
        /// Sends the same event to the Facebook and Firebase logging services. There is no try
        /// here, so a failure in either reaches the caller, and a Facebook failure stops the
        /// Firebase call.
        /// </summary>
        public static void LogAnalyticsEvents(string eventName, Dictionary<string, string> bundleParam)
        {
            DependencyService.Get<IFacebookAnalyticsLog>().LogCustomEventToFacebook(eventName, bundleParam);
            DependencyService.Get<IFirebaseAnalyticsLog>().LogAnalyticsEvent(eventName, bundleParam);
        }

        /// <summary>
        /// Sets only the Firebase screen name. TrackEventLog calls this after its App Center event.
        /// </summary>
        public static void LogFirebaseScreenName(string screenName)
        {
            DependencyService.Get<IFirebaseAnalyticsLog>().SetScreenName(screenName);
        }

        #endregion
    }
}
