/*
 * Builds the job offers page entirely in code and reacts to taps on it. InitializeComponent
 * creates the resources, styles and card templates. It then adds a header bar, two tab headers, a
 * guaranteed list and a waitlist that share one template selector, and a loading overlay, all
 * bound by path to BindingContext. Tapping a card flips its IsExpanded flag and reloads that list,
 * a refresh posts a MessagingCenter message carrying the view model, and the back button pops the
 * page and sets two DashboardNavigationService flags. The handlers cast BindingContext to
 * JobMatchesViewmodel, so it must be that type before they run.
 */
using System;
using System.Collections.Generic;
using Core.Base;
using DraveRel.Core.Core.Utilities.Settings;
using DraveRel.Presentation.Dashboard.ViewModels;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using DraveRel.Core.Services.EL_JobMatches.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.Services.EL_MyShifts.Helpers;
using DraveRel.Core.CustomControls;
using DraveRel.Core.Utilities.Settings;
using DraveRel.Candidate.UI.JobOffers.Viewmodels;
using Rg.Plugins.Popup.Services;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobMatches : BaseView
    {
        /// <summary>
        /// Changes are handed to AppServices.MainRunner, which awaits this instance's
        /// userStateChanged with the bindable, old and new values.
        /// </summary>
        public static readonly BindableProperty UserStateProperty =
           BindableProperty.Create(
               nameof(UserState),
               typeof(int),
               typeof(JobMatches),
               default,
               propertyChanged: (b, o, n) => AppServices.MainRunner.Invoke(async () => await ((JobMatches)b).userStateChanged(b, o, n)));
        public int UserState
        {
            get { return (int)GetValue(UserStateProperty); }
            set { SetValue(UserStateProperty, value); }
        }

        public static readonly BindableProperty MyShiftsCollectionProperty =
          BindableProperty.Create(
              nameof(MyShiftsCollection),
              typeof(List<MyShiftsTiles>),
              typeof(JobMatches),
              null);

        public List<MyShiftsTiles> MyShiftsCollection
        {
            get { return (List<MyShiftsTiles>)GetValue(MyShiftsCollectionProperty); }
            set { SetValue(MyShiftsCollectionProperty, value); }
        }

        JobMatches page;
        ResourceDictionary MyshiftsResource;
        Grid can_timesheets_Checkin_mainGrid;
        Grid candidate_PaySlip_Top_Bar_Grid;
        IconView candidate_myshifts_backbtn_Android;
        AndroidButton candidate_myshifts_backbtn;
        CustomLabelBold candidate_myshifts_headingLabel_settings;
        AndroidButton candidate_myshifts_Help_Android;
        CustomLabelBold cand_jobmatches_guarateed_tab_header;
        AndroidButton guaranteedjobButton;
        CustomLabelBold cand_jobmatches_waitlist_tab_header;
        AndroidButton waitlistjobButton;
        BoxView guarateedBoxView;
        BoxView waitlistBoxView;
        Grid BookNowTabContent;
        MyListView GuaranteedJobList;
        StackLayout StandbyTabContent;
        MyListView WaitListJobList;

        JobMatchesViewmodel vm;
        /// <summary>
        /// InitializeComponent builds the whole view in code and never sets BindingContext, so vm
        /// is only non-null here if BindingContext was assigned beforehand; HelpTapped reads it again.
        /// </summary>
        public JobMatches()
        {
            InitializeComponent();
            vm = BindingContext as JobMatchesViewmodel;
        }

        void GuaranteedJobList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
        }

        void GuaranteedJobList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {


            // The type test ignores null event args and any selected item that is not a
            // JobMatchesTiles.
            if (e?.SelectedItem is JobMatchesTiles)
            {
                JobMatchesTiles selectedItem = (JobMatchesTiles)e.SelectedItem;

                // Clearing and re-setting ItemsSource makes the ListView rebuild its cells, so the
                // template selector is asked again for every item after the flag flips.
                selectedItem.IsExpanded = !(selectedItem.IsExpanded);
                ((ListView)sender).ItemsSource = null;
                ((ListView)sender).ItemsSource = ((JobMatchesViewmodel)this.BindingContext).GuaranteedJobCardsList;
            }
        }
        void Handle_GuaranteedJobList_Refreshing(object sender, System.EventArgs e)
        {
            // The view model itself is the message sender; any subscriber to
            // "UpdateGuaranteedData" for JobMatchesViewmodel does the reload, while the spinner
            // follows IsListBusy through the IsRefreshing binding.
            MessagingCenter.Send<JobMatchesViewmodel>((JobMatchesViewmodel)BindingContext, "UpdateGuaranteedData");

        }

        void WaitListJobList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
        }

        void WaitListJobList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {


            if (e?.SelectedItem is JobMatchesTiles)
            {
                JobMatchesTiles selectedItem = (JobMatchesTiles)e.SelectedItem;

                // Same rebuild as the guaranteed list, but the source is read back from
                // WaitListCardsList.
                selectedItem.IsExpanded = !(selectedItem.IsExpanded);
                ((ListView)sender).ItemsSource = null;
                ((ListView)sender).ItemsSource = ((JobMatchesViewmodel)this.BindingContext).WaitListCardsList;
            }
        }
        void Handle_WaitListJobList_Refreshing(object sender, System.EventArgs e)
        {
            // The waitlist refresh posts the same "UpdateGuaranteedData" message as the guaranteed
            // list.
            MessagingCenter.Send<JobMatchesViewmodel>((JobMatchesViewmodel)BindingContext, "UpdateGuaranteedData");

        }

        async void HelpTapped(object sender, System.EventArgs e)
        {

            vm = BindingContext as JobMatchesViewmodel;
            await vm.HelpTapped();
        }

        void JobMatches_BackButton_Clicked(object sender, EventArgs e)
        {
            backButtonClickCount++;
            // PopAsync is not awaited, so the two flags below are set right after the pop begins,
            // not after it completes.
            Navigation.PopAsync(true);

            DashboardNavigationService.IsBackTappedInPage = true;
            DashboardNavigationService.isClickedFromNotification = false;
        }

        static object FindAppResource(string key)
        {
            return Application.Current.Resources[key];
        }

        static string Translate(string key)
        {
            // Runs the translation markup extension outside XAML, passing null as the service
            // provider and casting the result to string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// The main grid's rows are 0.1 star for the header, 0.06 star for the tabs, an auto row,
        /// and 0.775 star shared by both tab contents. The gradient background and the loading
        /// overlay span all four rows, and the overlay is added last, so it sits on top while
        /// BusyLoading is true.
        /// </summary>
        void InitializeComponent()
        {
            page = this;

            var nullValueBoolConverter = new DraveRel.Converter.NullValueBoolConverter();

            MyshiftsResource = new ResourceDictionary
            {
                { "InverseBool", new DraveRel.Converter.InverseBoolConverter() },
                { "NullValueBoolConverter", nullValueBoolConverter },
                { "RateColumnSpacing", 10d },
                { "TotalPaySpacing", new Thickness(0, 4, 0, 0) },
                { "BigFont", 22d },
                { "MediumFont", 20d },
                { "SpecialSmallFont", SmallJobCardMarginRight },
                { "SmallFont", SmallSmallFont },
                { "MicroFont", 10d },
            };

            var titleLabelStyle = new Style(typeof(Label));
            titleLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindAppResource("RobotoBoldFamily") });
            titleLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            titleLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryDarkGreen });
            MyshiftsResource.Add("TitleLabel", titleLabelStyle);

            var matchedJobGroupHeaderTemplate = new DataTemplate(LoadMatchedJobGroupHeaderTemplate);
            var collapsedJobCardTemplate = new DataTemplate(LoadCollapsedJobCardTemplate);
            var expandedJobCardTemplate = new DataTemplate(LoadExpandedJobCardTemplate);
            var waitlistMessageTileTemplate = new DataTemplate(LoadWaitlistMessageTileTemplate);
            MyshiftsResource.Add("MatchedJobGroupHeaderTemplate", matchedJobGroupHeaderTemplate);
            MyshiftsResource.Add("CollapsedJobCardTemplate", collapsedJobCardTemplate);
            MyshiftsResource.Add("ExpandedJobCardTemplate", expandedJobCardTemplate);
            MyshiftsResource.Add("WaitlistMessageTileTemplate", waitlistMessageTileTemplate);

            var jobCardTemplateSelector = new JobCardTemplateSelector
            {
                CollapsedTemplate = collapsedJobCardTemplate,
                ExpandedTemplate = expandedJobCardTemplate,
                InfoTileTemplate = waitlistMessageTileTemplate,
            };
            MyshiftsResource.Add("JobCardTemplateSelector", jobCardTemplateSelector);

            var labelStyles = new ResourceDictionary();

            var headerTitleStyle = new Style(typeof(Label));
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindAppResource("UbuntuMediumFamily") });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new Xamarin.Forms.Internals.DynamicResource("MediumFont") });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            labelStyles.Add("TitleLabel", headerTitleStyle);

            var tabLabelStyle = new Style(typeof(Label));
            tabLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindAppResource("RobotoFamily") });
            tabLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new Xamarin.Forms.Internals.DynamicResource("SmallFont") });
            tabLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen });
            labelStyles.Add("TabLabel", tabLabelStyle);

            HeadingValue = Translate("res_cand_joboffers");
            SetValue(BaseView.LeftBarButtonImageSourceProperty, "menu.svg");
            Resources.Add(MyshiftsResource);
            Resources.Add(labelStyles);

            can_timesheets_Checkin_mainGrid = new Grid
            {
                BackgroundColor = Color.White,
                ColumnSpacing = 0,
                RowSpacing = 0,
            };
            can_timesheets_Checkin_mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });
            can_timesheets_Checkin_mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.06, GridUnitType.Star) });
            can_timesheets_Checkin_mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            can_timesheets_Checkin_mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.775, GridUnitType.Star) });

            var background = new GradientView
            {
                EndColor = Colors.BackgroundEndColor,
                Horizontal = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StartColor = (Color)FindAppResource("emerald"),
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(background, 0);
            Grid.SetRowSpan(background, 4);
            can_timesheets_Checkin_mainGrid.Children.Add(background);

            candidate_PaySlip_Top_Bar_Grid = new Grid();
            Grid.SetRow(candidate_PaySlip_Top_Bar_Grid, 0);
            candidate_PaySlip_Top_Bar_Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.76, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            candidate_PaySlip_Top_Bar_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });

            candidate_myshifts_backbtn_Android = new IconView
            {
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Start,
                StyleId = "uit_can_activedashboard_hamburger_Android",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
            };
            candidate_myshifts_backbtn_Android.SetValue(IconView.SizeProperty, 30d);
            candidate_myshifts_backbtn_Android.SetValue(IconView.SourceProperty, "menu.svg");
            Grid.SetRow(candidate_myshifts_backbtn_Android, 1);
            Grid.SetColumn(candidate_myshifts_backbtn_Android, 1);
            candidate_PaySlip_Top_Bar_Grid.Children.Add(candidate_myshifts_backbtn_Android);

            candidate_myshifts_backbtn = new AndroidButton
            {
                BackgroundColor = Colors.Transparent,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                StyleId = "uit_candidate_myshifts_backbtn",
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 50,
            };
            candidate_myshifts_backbtn.Clicked += JobMatches_BackButton_Clicked;
            Grid.SetRow(candidate_myshifts_backbtn, 1);
            Grid.SetColumn(candidate_myshifts_backbtn, 1);
            candidate_PaySlip_Top_Bar_Grid.Children.Add(candidate_myshifts_backbtn);

            candidate_myshifts_headingLabel_settings = new CustomLabelBold
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                LabelFontStyle = FontStyle.Bold,
                VerticalOptions = LayoutOptions.Center,
            };
            candidate_myshifts_headingLabel_settings.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            candidate_myshifts_headingLabel_settings.Text = Translate("res_cand_joboffers");
            Grid.SetRow(candidate_myshifts_headingLabel_settings, 1);
            Grid.SetColumn(candidate_myshifts_headingLabel_settings, 2);
            candidate_PaySlip_Top_Bar_Grid.Children.Add(candidate_myshifts_headingLabel_settings);

            var helpIcon = new IconView
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
            };
            helpIcon.SetValue(IconView.SizeProperty, 30d);
            helpIcon.SetValue(IconView.SourceProperty, "navbar_help.svg");
            Grid.SetRow(helpIcon, 1);
            Grid.SetColumn(helpIcon, 3);
            candidate_PaySlip_Top_Bar_Grid.Children.Add(helpIcon);

            candidate_myshifts_Help_Android = new AndroidButton
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                StyleId = "uit_can_activedashboard_hamburger_Android",
                VerticalOptions = LayoutOptions.Center,
            };
            candidate_myshifts_Help_Android.Clicked += HelpTapped;
            Grid.SetRow(candidate_myshifts_Help_Android, 1);
            Grid.SetColumn(candidate_myshifts_Help_Android, 3);
            candidate_PaySlip_Top_Bar_Grid.Children.Add(candidate_myshifts_Help_Android);

            can_timesheets_Checkin_mainGrid.Children.Add(candidate_PaySlip_Top_Bar_Grid);

            var tabGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 3),
                BackgroundColor = Color.White,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(tabGrid, 1);
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.9, GridUnitType.Star) });
            tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.09, GridUnitType.Star) });

            cand_jobmatches_guarateed_tab_header = new CustomLabelBold
            {
                Margin = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            cand_jobmatches_guarateed_tab_header.SetDynamicResource(VisualElement.StyleProperty, "TabLabel");
            cand_jobmatches_guarateed_tab_header.SetBinding(Label.TextProperty, "GuaranteedText");
            Grid.SetRow(cand_jobmatches_guarateed_tab_header, 0);
            Grid.SetColumn(cand_jobmatches_guarateed_tab_header, 0);
            tabGrid.Children.Add(cand_jobmatches_guarateed_tab_header);

            guaranteedjobButton = new AndroidButton
            {
                BackgroundColor = Color.Transparent,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetColumn(guaranteedjobButton, 0);
            tabGrid.Children.Add(guaranteedjobButton);

            cand_jobmatches_waitlist_tab_header = new CustomLabelBold
            {
                Margin = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            cand_jobmatches_waitlist_tab_header.SetDynamicResource(VisualElement.StyleProperty, "TabLabel");
            cand_jobmatches_waitlist_tab_header.SetBinding(Label.TextProperty, "WaitListText");
            Grid.SetRow(cand_jobmatches_waitlist_tab_header, 0);
            Grid.SetColumn(cand_jobmatches_waitlist_tab_header, 1);
            tabGrid.Children.Add(cand_jobmatches_waitlist_tab_header);

            waitlistjobButton = new AndroidButton
            {
                BackgroundColor = Color.Transparent,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetColumn(waitlistjobButton, 1);
            tabGrid.Children.Add(waitlistjobButton);

            guarateedBoxView = new BoxView
            {
                BackgroundColor = Colors.PrimaryGreen,
                IsVisible = true,
            };
            Grid.SetRow(guarateedBoxView, 1);
            Grid.SetColumn(guarateedBoxView, 0);
            tabGrid.Children.Add(guarateedBoxView);

            waitlistBoxView = new BoxView
            {
                BackgroundColor = Colors.PrimaryGreen,
                IsVisible = false,
            };
            Grid.SetRow(waitlistBoxView, 1);
            Grid.SetColumn(waitlistBoxView, 1);
            tabGrid.Children.Add(waitlistBoxView);

            can_timesheets_Checkin_mainGrid.Children.Add(tabGrid);

            BookNowTabContent = new Grid();
            Grid.SetRow(BookNowTabContent, 3);

            var bookNowEmptyGrid = new Grid { Padding = new Thickness(11, 15) };
            var bookNowEmptyCard = new ContentView { VerticalOptions = LayoutOptions.Start };
            bookNowEmptyCard.SetBinding(ContentView.ContentProperty, "BookNowEmptyListCard");
            bookNowEmptyCard.SetBinding(VisualElement.HeightRequestProperty, "CardHeight");
            bookNowEmptyGrid.Children.Add(bookNowEmptyCard);
            BookNowTabContent.Children.Add(bookNowEmptyGrid);

            GuaranteedJobList = new MyListView
            {
                Margin = new Thickness(6, 0, 6, 0),
                BackgroundColor = Color.Transparent,
                GroupDisplayBinding = new Binding("GroupTitle"),
                GroupHeaderTemplate = matchedJobGroupHeaderTemplate,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsGroupingEnabled = true,
                IsPullToRefreshEnabled = false,
                IsScrollable = true,
                ItemTemplate = jobCardTemplateSelector,
                RowHeight = -1,
                SelctionEnable = false,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            GuaranteedJobList.SetValue(MyListView.AutomaticRowSizeProperty, true);
            GuaranteedJobList.SetBinding(ListView.IsRefreshingProperty, "IsListBusy");
            GuaranteedJobList.SetBinding(VisualElement.IsVisibleProperty, "GuaranteedJobCardsList.Count");
            GuaranteedJobList.SetBinding(MyListView.ItemsSourceProperty, "GuaranteedJobCardsList");
            GuaranteedJobList.ItemAppearing += GuaranteedJobList_ItemAppearing;
            GuaranteedJobList.ItemSelected += GuaranteedJobList_ItemSelected;
            GuaranteedJobList.Refreshing += Handle_GuaranteedJobList_Refreshing;
            BookNowTabContent.Children.Add(GuaranteedJobList);

            can_timesheets_Checkin_mainGrid.Children.Add(BookNowTabContent);

            StandbyTabContent = new StackLayout();
            Grid.SetRow(StandbyTabContent, 3);

            var standByEmptyGrid = new Grid { Padding = new Thickness(11, 15) };
            standByEmptyGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("StandByEmptyListCard", converter: nullValueBoolConverter));
            var standByEmptyCard = new ContentView { VerticalOptions = LayoutOptions.Start };
            standByEmptyCard.SetBinding(ContentView.ContentProperty, "StandByEmptyListCard");
            standByEmptyCard.SetBinding(VisualElement.HeightRequestProperty, "CardHeight");
            standByEmptyGrid.Children.Add(standByEmptyCard);
            StandbyTabContent.Children.Add(standByEmptyGrid);

            WaitListJobList = new MyListView
            {
                Margin = new Thickness(6, 0, 6, 0),
                BackgroundColor = Color.Transparent,
                GroupDisplayBinding = new Binding("GroupTitle"),
                GroupHeaderTemplate = matchedJobGroupHeaderTemplate,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsGroupingEnabled = true,
                IsPullToRefreshEnabled = false,
                IsScrollable = true,
                ItemTemplate = jobCardTemplateSelector,
                SelctionEnable = false,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            WaitListJobList.SetValue(MyListView.AutomaticRowSizeProperty, true);
            WaitListJobList.SetBinding(ListView.IsRefreshingProperty, "IsListBusy");
            WaitListJobList.SetBinding(VisualElement.IsVisibleProperty, "WaitListCardsList.Count");
            WaitListJobList.SetBinding(MyListView.ItemsSourceProperty, "WaitListCardsList");
            WaitListJobList.ItemAppearing += WaitListJobList_ItemAppearing;
            WaitListJobList.ItemSelected += WaitListJobList_ItemSelected;
            WaitListJobList.Refreshing += Handle_WaitListJobList_Refreshing;
            StandbyTabContent.Children.Add(WaitListJobList);

            can_timesheets_Checkin_mainGrid.Children.Add(StandbyTabContent);

            var loadingGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(loadingGrid, 0);
            Grid.SetRowSpan(loadingGrid, 4);
            loadingGrid.SetBinding(VisualElement.IsVisibleProperty, "BusyLoading");

            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                InputTransparent = false,
                VerticalOptions = LayoutOptions.Center,
                Color = Colors.GrayBandColor,
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "BusyLoading");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "BusyLoading");
            loadingGrid.Children.Add(loadingIndicator);

            can_timesheets_Checkin_mainGrid.Children.Add(loadingGrid);

            Content = can_timesheets_Checkin_mainGrid;
        }
    }
}
