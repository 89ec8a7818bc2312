/*
 * Builds the candidate profile page's visual tree in code and routes its taps to the viewModels
 * member. InitializeComponent places a gradient under a top bar and a content grid. The content
 * grid stacks a scroll view of ten auto-height sections beneath a header layer that holds the
 * video and camera circles, the name and the rating. Most shown values are bindings resolved
 * against the page's binding context. Help and video taps both end in ContinueButtonAction, which
 * chooses between a timed upload popup and a modal video screen.
 */
namespace DraveRel.Candidate.UI.DashBoard.Views
{  
	using System;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using ImageCircle.Forms.Plugin.Abstractions;
	using Plugin.Media;
	using Plugin.Media.Abstractions;
	using Plugin.Permissions;
	using Plugin.Permissions.Abstractions;
	using DraveRel.Candidate.UI.DashBoard.ViewModels;
	using DraveRel.Utilities;
	using global::Core.Base;
	using global::Core.Base.CustomAlerts;
	using System.Linq;
	using global::Core;
	using DraveRel.Core.CustomControls;
	using Syncfusion.SfRating.XForms;

	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CandidateProfilePage : BaseView
	{
		Grid MainGrid;
		GradientView ImgCandidateProfileNewbackground;
		Grid CandidateProfileTopBarGrid;
		IconView CandDashboardCanActiveSlideBtnAndroid;
		AndroidButton CanDashbaordHamburgerIconGrid;
		CustomLabelBold CandidateProfileTopbarLabel;
		CircleImage CandidateProfileImage;
		IconView CandidateProfileHelp;
		AndroidButton CanDashbaordProfileHelp;
		CustomScrollView CanProfileScrollView;
		Grid CanDashboardProfileMainlayoutgrid;
		ActivityIndicator PageLoading;
		AbsoluteLayout UploadProgress;
		Image CanDashboardUpdateimg;
		IconView CanDashboardUpdatetick;
		CustomLabelBold CandUploadphotoStatus;
		ColorProgressBar CandDashboardProgressBar;
		AbsoluteLayout Uploadvideoinfo;
		CustomLabel CandUploadvideoinfo;
		Grid CandProfileAddProfileImageGrid;
		SvgIconButton CandProfileAddProfileImageBtn;
		Grid SelectedJobsLayout;
		StackLayout CanDashboardProfileSelectedJobList;
		Grid AdditionalInfoLayout;
		StackLayout CanDashboardProfileAdditionalinfo;
		AbsoluteLayout AboutClientInfoLayout;
		IconView CandiJobOffersSettingAlertBackBtnImage;
		BoxView CanCandidateProfilrEmptySpace;
		AbsoluteLayout CanDashboardProfileDashbordAbslyt;
		Grid CandDashboardProfileVideoBtn;
		Grid CandDashboardProfileCameraBtn;
		Grid ProfileImageHolder;
		ActivityIndicator ImageLoading;
		StackLayout CandDashboardProfileNameStklyt;
		CustomLabel CandDashboardProfileName;
		SfRating CandDashboardStarRating;

		public CandidateProfilePage ()
		{          
			this.InitializeComponent ();
		}

		/// <summary>
		/// Creates each control and assigns Content last. Within a grid cell, later children draw
		/// on top. The transparent hamburger and help buttons are added after their icons, so they
		/// take the taps while the icons show through. The header layer is added after the scroll
		/// view, so it floats over it. The main rows are 0.1 and 1 star, which gives the top bar
		/// 0.1/1.1 of the height, about 9%.
		/// </summary>
		void InitializeComponent()
		{
			var lightBackground = Color.FromHex("#F5F9FC");
			var accentGreen = Color.FromHex("#2CD484");
			var circleYellow = Color.FromHex("#FBD35C");
			var circleIconColor = Color.FromHex("#3C3D2F");

			AutomationId = (string)((IMarkupExtension)new AutomationExtension { Text = "CandidateProfilePage" }).ProvideValue(null);

			MainGrid = new Grid { RowSpacing = 0, StyleId = "MainGrid" };
			MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });
			MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			ImgCandidateProfileNewbackground = new GradientView
			{
				AutomationId = "img_SignInWithEmail_backgroundNavigation",
				EndColor = DraveRel.Utilities.Colors.BackgroundEndColor,
				Horizontal = true,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				InputTransparent = true,
				StartColor = (Color)Application.Current.Resources["emerald"],
				StyleId = "ImgCandidateProfileNewbackground",
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRowSpan(ImgCandidateProfileNewbackground, 2);
			Place(MainGrid, ImgCandidateProfileNewbackground, 0, 0);

			// Top bar
			CandidateProfileTopBarGrid = new Grid { StyleId = "CandidateProfileTopBarGrid" };
			CandidateProfileTopBarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
			CandidateProfileTopBarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.57, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.09, GridUnitType.Star) });
			CandidateProfileTopBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });

			CandDashboardCanActiveSlideBtnAndroid = new IconView
			{
				AutomationId = "img_CandidateProfile_Hamburger_Menu",
				HeightRequest = 30,
				HorizontalOptions = LayoutOptions.Start,
				StyleId = "uit_can_activedashboard_hamburger_Android",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 30
			};
			CandDashboardCanActiveSlideBtnAndroid.SetValue(IconView.SizeProperty, 30d);
			CandDashboardCanActiveSlideBtnAndroid.SetValue(IconView.SourceProperty, "menu.svg");
			Place(CandidateProfileTopBarGrid, CandDashboardCanActiveSlideBtnAndroid, 1, 1);

			CanDashbaordHamburgerIconGrid = new AndroidButton
			{
				AutomationId = "btn_CandidateProfile_Hamburger_Menu",
				BackgroundColor = Color.Transparent,
				FontFamily = "Avenir Next",
				HorizontalOptions = LayoutOptions.Start,
				StyleId = "uit_candidate_myshifts_backbtn",
				VerticalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 50
			};
			CanDashbaordHamburgerIconGrid.Clicked += DashBoard;
			Place(CandidateProfileTopBarGrid, CanDashbaordHamburgerIconGrid, 1, 1);

			CandidateProfileTopbarLabel = new CustomLabelBold
			{
				AutomationId = "lbl_CandidateProfile_topbar",
				BackgroundColor = Color.Transparent,
				FontFamily = "AvenirNext-DemiBold",
				FontSize = DraveRel.Utilities.FontSizes.MainHeadingFontsize,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				LabelFontStyle = FontStyle.Bold,
				Opacity = 0,
				StyleId = "uit_cand_dashboard_profile_name",
				TextColor = DraveRel.Utilities.Colors.WhiteColor,
				VerticalOptions = LayoutOptions.Center
			};
			CandidateProfileTopbarLabel.SetBinding(Label.TextProperty, "ProfileName");
			Place(CandidateProfileTopBarGrid, CandidateProfileTopbarLabel, 1, 2);

			CandidateProfileImage = new CircleImage
			{
				AutomationId = "img_CandidateProfile_profileImage",
				HeightRequest = 50,
				HorizontalOptions = LayoutOptions.End,
				Opacity = 0,
				StyleId = "CandidateProfileImage",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 50
			};
			CandidateProfileImage.SetBinding(Image.SourceProperty, "ProfileImageFromCache");
			Place(CandidateProfileTopBarGrid, CandidateProfileImage, 1, 3);

			CandidateProfileHelp = new IconView
			{
				AutomationId = "img_CandidateProfile_profileHelp",
				HorizontalOptions = LayoutOptions.Start,
				StyleId = "CandidateProfileHelp",
				VerticalOptions = LayoutOptions.Center
			};
			CandidateProfileHelp.SetValue(IconView.SizeProperty, 30d);
			CandidateProfileHelp.SetValue(IconView.SourceProperty, "navbar_help.svg");
			Place(CandidateProfileTopBarGrid, CandidateProfileHelp, 1, 4);

			CanDashbaordProfileHelp = new AndroidButton
			{
				AutomationId = "btn_CandidateProfile_profileHelp",
				BackgroundColor = Color.Transparent,
				FontFamily = "Avenir Next",
				HorizontalOptions = LayoutOptions.Start,
				StyleId = "uit_can_dashbaord_profile_help",
				VerticalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 50
			};
			CanDashbaordProfileHelp.Clicked += Handle_Clicked;
			Place(CandidateProfileTopBarGrid, CanDashbaordProfileHelp, 1, 4);

			Place(MainGrid, CandidateProfileTopBarGrid, 0, 0);

			// Page content
			var contentGrid = new Grid { BackgroundColor = Color.Transparent };

			CanProfileScrollView = new CustomScrollView
			{
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				IsEnabled = true,
				StyleId = "uit_can_profile_scrollView",
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			CanDashboardProfileMainlayoutgrid = new Grid
			{
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0,
				StyleId = "uit_can_dashboard_profile_mainlayoutgrid",
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			for (int row = 0; row < 10; row++)
			{
				CanDashboardProfileMainlayoutgrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			}

			PageLoading = new ActivityIndicator
			{
				AutomationId = "indicator_CandidateProfile_loading",
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 30, 0, 0),
				StyleId = "PageLoading",
				VerticalOptions = LayoutOptions.Center
			};
			PageLoading.SetBinding(IsEnabledProperty, "Loading");
			PageLoading.SetBinding(ActivityIndicator.IsRunningProperty, "Loading");
			PageLoading.SetBinding(IsVisibleProperty, "Loading");
			Grid.SetRowSpan(PageLoading, 8);
			Place(CanDashboardProfileMainlayoutgrid, PageLoading, 0, 0);

			var loadingOverlay = new Grid
			{
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			loadingOverlay.SetBinding(IsVisibleProperty, "Loading");
			Grid.SetRowSpan(loadingOverlay, 8);
			Place(CanDashboardProfileMainlayoutgrid, loadingOverlay, 0, 0);

			// Photo upload progress
			UploadProgress = new AbsoluteLayout
			{
				BackgroundColor = lightBackground,
				IsVisible = false,
				StyleId = "UploadProgress"
			};

			CanDashboardUpdateimg = new Image
			{
				Aspect = Aspect.AspectFill,
				AutomationId = "img_CandidateProfile_pupdate",
				HeightRequest = 25,
				HorizontalOptions = LayoutOptions.Center,
				IsVisible = false,
				StyleId = "uit_can_dashboard_updateimg",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 30
			};
			AbsoluteLayout.SetLayoutBounds(CanDashboardUpdateimg, new Rectangle(0.02, 5, 0.1, 30));
			AbsoluteLayout.SetLayoutFlags(CanDashboardUpdateimg, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
			UploadProgress.Children.Add(CanDashboardUpdateimg);

			CanDashboardUpdatetick = new IconView
			{
				AutomationId = "img_CandidateProfile_updatetick",
				HeightRequest = 30,
				HorizontalOptions = LayoutOptions.Center,
				IsVisible = false,
				StyleId = "uit_can_dashboard_updatetick",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 30
			};
			CanDashboardUpdatetick.SetValue(IconView.SizeProperty, 30d);
			CanDashboardUpdatetick.SetValue(IconView.SourceProperty, "check.svg");
			CanDashboardUpdatetick.SetValue(IconView.ColorProperty, accentGreen);
			AbsoluteLayout.SetLayoutBounds(CanDashboardUpdatetick, new Rectangle(0, 5, 0.1, 30));
			AbsoluteLayout.SetLayoutFlags(CanDashboardUpdatetick, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
			UploadProgress.Children.Add(CanDashboardUpdatetick);

			CandUploadphotoStatus = new CustomLabelBold
			{
				AutomationId = "lbl_CandidateProfile_uploadphoto_status",
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Avenir Next",
				FontSize = 12,
				StyleId = "uit_cand_dashboard_uploadProgress",
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			CandUploadphotoStatus.SetDynamicResource(Label.TextColorProperty, "off-black");
			AbsoluteLayout.SetLayoutBounds(CandUploadphotoStatus, new Rectangle(0.8, 5, 0.8, 35));
			AbsoluteLayout.SetLayoutFlags(CandUploadphotoStatus, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
			UploadProgress.Children.Add(CandUploadphotoStatus);

			CandDashboardProgressBar = new ColorProgressBar
			{
				AutomationId = "progress_CandidateProfile_progressBar",
				HeightRequest = 2,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				IsEnabled = true,
				IsVisible = false,
				Progress = 0.1,
				StyleId = "uit_cand_dashboard_progressBar",
				VerticalOptions = LayoutOptions.EndAndExpand
			};
			CandDashboardProgressBar.SetValue(ColorProgressBar.BarColorProperty, "Green");
			AbsoluteLayout.SetLayoutBounds(CandDashboardProgressBar, new Rectangle(0.25, 38, 1, 10));
			AbsoluteLayout.SetLayoutFlags(CandDashboardProgressBar, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
			UploadProgress.Children.Add(CandDashboardProgressBar);

			Place(CanDashboardProfileMainlayoutgrid, UploadProgress, 0, 0);

			// Video upload information
			Uploadvideoinfo = new AbsoluteLayout
			{
				BackgroundColor = Color.White,
				IsVisible = false,
				StyleId = "Uploadvideoinfo"
			};

			CandUploadvideoinfo = new CustomLabel
			{
				AutomationId = "lbl_CandidateProfile_uploadvideoinfo",
				FontFamily = "Avenir Next",
				FontSize = DraveRel.Utilities.FontSizes.SubHeadingLabelFontsize,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.WordWrap,
				StyleId = "uit_cand_uploadvideoinfo",
				Text = Translate("res_cand_uploadvideoinfo"),
				VerticalTextAlignment = TextAlignment.Center
			};
			CandUploadvideoinfo.SetDynamicResource(Label.TextColorProperty, "off-black");
			AbsoluteLayout.SetLayoutBounds(CandUploadvideoinfo, new Rectangle(0.3, 0.5, AbsoluteLayout.AutoSize, 100));
			AbsoluteLayout.SetLayoutFlags(CandUploadvideoinfo, AbsoluteLayoutFlags.PositionProportional);
			Uploadvideoinfo.Children.Add(CandUploadvideoinfo);

			Place(CanDashboardProfileMainlayoutgrid, Uploadvideoinfo, 1, 0);

			// Add profile picture
			CandProfileAddProfileImageGrid = new Grid
			{
				BackgroundColor = Color.White,
				HeightRequest = 60,
				StyleId = "uit_cand_profile_addProfileImageGrid"
			};
			CandProfileAddProfileImageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.12, GridUnitType.Star) });
			CandProfileAddProfileImageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.76, GridUnitType.Star) });
			CandProfileAddProfileImageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.12, GridUnitType.Star) });
			CandProfileAddProfileImageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.03, GridUnitType.Star) });
			CandProfileAddProfileImageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.94, GridUnitType.Star) });
			CandProfileAddProfileImageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.03, GridUnitType.Star) });

			var watchExampleImage = new Image
			{
				Aspect = Aspect.Fill,
				AutomationId = "lbl_CandidateProfile_watchexample",
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Source = ImageSource.FromFile("watchexamplebutton.png"),
				VerticalOptions = LayoutOptions.Center
			};
			Place(CandProfileAddProfileImageGrid, watchExampleImage, 1, 1);

			CandProfileAddProfileImageBtn = new SvgIconButton
			{
				AutomationId = "btn_CandidateProfile_addProfileImage",
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				StyleId = "uit_cand_dashboard_profile_addProfileImage_Btn",
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.BorderColorProperty, accentGreen);
			CandProfileAddProfileImageBtn.Clicked += OnAddProfilePicBtnTapped;
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.FontFamilyProperty, "Avenir Next");
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.FontSizeProperty, 15d);
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.IconProperty, "camera.svg");
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.IconColorProperty, Color.FromHex("#1A2228"));
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.IconPreserveOriginalColorProperty, false);
			CandProfileAddProfileImageBtn.Text = Translate("AddProfilePicAllCaps");
			CandProfileAddProfileImageBtn.SetValue(SvgIconButton.TextColorProperty, Color.Black);
			Place(CandProfileAddProfileImageGrid, CandProfileAddProfileImageBtn, 1, 1);

			Place(CanDashboardProfileMainlayoutgrid, CandProfileAddProfileImageGrid, 2, 0);

			// Selected roles
			SelectedJobsLayout = new Grid
			{
				BackgroundColor = lightBackground,
				Padding = new Thickness(20, 5),
				StyleId = "SelectedJobsLayout"
			};

			var selectedRolesLabel = new CustomLabelBold
			{
				AutomationId = "lbl_CandidateProfile_selectedroles_title",
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Avenir Next",
				FontSize = 12,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				StyleId = "uit_cand_dashboard_profile_selectedroles",
				Text = Translate("res_cand_dashboard_profile_selectedroles"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			selectedRolesLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
			SelectedJobsLayout.Children.Add(selectedRolesLabel);

			Place(CanDashboardProfileMainlayoutgrid, SelectedJobsLayout, 3, 0);

			CanDashboardProfileSelectedJobList = new StackLayout
			{
				AutomationId = "lvw_CandidateProfile_selectedJobList",
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				StyleId = "uit_cand_dashboard_profile_selectedJobList",
				VerticalOptions = LayoutOptions.Start
			};
			CanDashboardProfileSelectedJobList.SetBinding(BindableLayout.ItemsSourceProperty, "SelectedJobList");
			BindableLayout.SetItemTemplate(CanDashboardProfileSelectedJobList, new DataTemplate(new SelectedJobTemplate { root = this }.LoadDataTemplate));
			Place(CanDashboardProfileMainlayoutgrid, CanDashboardProfileSelectedJobList, 4, 0);

			// Additional information
			AdditionalInfoLayout = new Grid
			{
				BackgroundColor = lightBackground,
				Padding = new Thickness(20, 5),
				StyleId = "AdditionalInfoLayout"
			};

			var additionalInfoLabel = new CustomLabelBold
			{
				AutomationId = "lbl_CandidateProfile_addtionalinfo",
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Avenir Next",
				FontSize = 12,
				StyleId = "uit_cand_dashboard_profile_addtionalinfo",
				Text = Translate("res_cand_dashboard_profile_addtionalinfo"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			additionalInfoLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
			AdditionalInfoLayout.Children.Add(additionalInfoLabel);

			Place(CanDashboardProfileMainlayoutgrid, AdditionalInfoLayout, 5, 0);

			CanDashboardProfileAdditionalinfo = new StackLayout
			{
				AutomationId = "lvw_CandidateProfile_addtionalinfo",
				BackgroundColor = Color.White,
				StyleId = "uit_cand_dashboard_profile_additionalInfoListView",
				VerticalOptions = LayoutOptions.Start
			};
			CanDashboardProfileAdditionalinfo.SetBinding(BindableLayout.ItemsSourceProperty, "MyAdditionalInfo");
			BindableLayout.SetItemTemplate(CanDashboardProfileAdditionalinfo, new DataTemplate(new AdditionalInfoTemplate { root = this }.LoadDataTemplate));
			Place(CanDashboardProfileMainlayoutgrid, CanDashboardProfileAdditionalinfo, 6, 0);

			// Client information
			AboutClientInfoLayout = new AbsoluteLayout
			{
				BackgroundColor = lightBackground,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				StyleId = "AboutClientInfoLayout",
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			AboutClientInfoLayout.SetBinding(IsVisibleProperty, "UserProfileDetailsUIConfig_IsDisclaimerVisible");

			var clientNameLabel = new CustomLabelBold
			{
				AutomationId = "lbl_CandidateProfile_aboutClientInfo",
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Avenir Next",
				FontSize = 12,
				StyleId = "uit_cand_dashboard_profile_aboutClientInfo",
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			clientNameLabel.SetBinding(Label.TextProperty, "ClientName");
			clientNameLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
			AbsoluteLayout.SetLayoutBounds(clientNameLabel, new Rectangle(0.25, 3, 0.8, 30));
			AbsoluteLayout.SetLayoutFlags(clientNameLabel, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
			AboutClientInfoLayout.Children.Add(clientNameLabel);

			Place(CanDashboardProfileMainlayoutgrid, AboutClientInfoLayout, 7, 0);

			var disclaimerGrid = new Grid
			{
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
			disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.84, GridUnitType.Star) });
			disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });

			var disclaimerStack = new StackLayout
			{
				BackgroundColor = Color.White,
				Orientation = StackOrientation.Vertical
			};
			disclaimerStack.SetBinding(IsVisibleProperty, "UserProfileDetailsUIConfig_IsDisclaimerVisible");

			var clientDescriptionLabel = new CustomLabel
			{
				AutomationId = "lbl_CandidateProfile_ClientDescription",
				FontFamily = "Avenir Next",
				FontSize = 17,
				LineBreakMode = LineBreakMode.CharacterWrap,
				StyleId = "uit_cand_dashboard_profile_aboutClientInfoDescription",
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			clientDescriptionLabel.SetBinding(Label.TextProperty, "ClientDescription");
			clientDescriptionLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
			disclaimerStack.Children.Add(clientDescriptionLabel);

			var disclaimerRow = new StackLayout
			{
				Margin = new Thickness(0, 10, 0, 0),
				Orientation = StackOrientation.Horizontal
			};

			CandiJobOffersSettingAlertBackBtnImage = new IconView
			{
				AutomationId = "img_CandidateProfile_backBtn",
				HorizontalOptions = LayoutOptions.StartAndExpand,
				IsVisible = true,
				StyleId = "CandiJobOffersSettingAlertBackBtnImage",
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			CandiJobOffersSettingAlertBackBtnImage.SetValue(IconView.SizeProperty, 20d);
			CandiJobOffersSettingAlertBackBtnImage.SetValue(IconView.SourceProperty, "Info.svg");
			CandiJobOffersSettingAlertBackBtnImage.SetValue(IconView.ColorProperty, DraveRel.Utilities.Colors.GrayColor);
			disclaimerRow.Children.Add(CandiJobOffersSettingAlertBackBtnImage);

			var disclaimerLabel = new CustomLabel
			{
				AutomationId = "lbl_CandidateProfile_DisclaimerInformation",
				FontFamily = "Avenir Next",
				FontSize = 15,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				StyleId = "uit_cand_dashboard_profile_aboutClientInfoDescription",
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			disclaimerLabel.SetBinding(Label.TextProperty, "DisclaimerInformation");
			disclaimerLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
			disclaimerRow.Children.Add(disclaimerLabel);

			disclaimerStack.Children.Add(disclaimerRow);
			Place(disclaimerGrid, disclaimerStack, 0, 1);

			Place(CanDashboardProfileMainlayoutgrid, disclaimerGrid, 8, 0);

			CanCandidateProfilrEmptySpace = new BoxView
			{
				AutomationId = "boxVw_CandidateProfile_EmptySpace",
				BackgroundColor = Color.Red,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				StyleId = "CanCandidateProfilrEmptySpace",
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Place(CanDashboardProfileMainlayoutgrid, CanCandidateProfilrEmptySpace, 9, 0);

			CanProfileScrollView.Content = CanDashboardProfileMainlayoutgrid;
			contentGrid.Children.Add(CanProfileScrollView);

			// Profile header
			CanDashboardProfileDashbordAbslyt = new AbsoluteLayout
			{
				BackgroundColor = Color.Transparent,
				StyleId = "CanDashboardProfileDashbordAbslyt",
				VerticalOptions = LayoutOptions.Start
			};

			CandDashboardProfileVideoBtn = new Grid
			{
				AutomationId = "img_CandidateProfile_videoBtn",
				BackgroundColor = Color.Transparent,
				IsVisible = false,
				StyleId = "uit_cand_dashboard_profile_videoBtn"
			};
			AbsoluteLayout.SetLayoutBounds(CandDashboardProfileVideoBtn, new Rectangle(0.12, 0.5, 78, 78));
			AbsoluteLayout.SetLayoutFlags(CandDashboardProfileVideoBtn, AbsoluteLayoutFlags.PositionProportional);
			var videoTap = new TapGestureRecognizer();
			videoTap.Tapped += OnVideoIconTapped;
			CandDashboardProfileVideoBtn.GestureRecognizers.Add(videoTap);
			CandDashboardProfileVideoBtn.Children.Add(CreateCircle(circleYellow));
			CandDashboardProfileVideoBtn.Children.Add(CreateCircleIcon("video.svg", circleIconColor));
			CanDashboardProfileDashbordAbslyt.Children.Add(CandDashboardProfileVideoBtn);

			CandDashboardProfileCameraBtn = new Grid
			{
				AutomationId = "img_CandidateProfile_cameraBtn",
				IsVisible = false,
				StyleId = "uit_cand_dashboard_profile_cameraBtn"
			};
			AbsoluteLayout.SetLayoutBounds(CandDashboardProfileCameraBtn, new Rectangle(0.88, 0.5, 78, 78));
			AbsoluteLayout.SetLayoutFlags(CandDashboardProfileCameraBtn, AbsoluteLayoutFlags.PositionProportional);
			var cameraTap = new TapGestureRecognizer();
			cameraTap.Tapped += OnAddProfilePicBtnTapped;
			CandDashboardProfileCameraBtn.GestureRecognizers.Add(cameraTap);
			CandDashboardProfileCameraBtn.Children.Add(CreateCircle(circleYellow));
			CandDashboardProfileCameraBtn.Children.Add(CreateCircleIcon("camera.svg", circleIconColor));
			CanDashboardProfileDashbordAbslyt.Children.Add(CandDashboardProfileCameraBtn);

			ProfileImageHolder = new Grid { StyleId = "ProfileImageHolder" };
			ProfileImageHolder.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.6, GridUnitType.Star) });
			ProfileImageHolder.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.4, GridUnitType.Star) });
			ProfileImageHolder.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) });
			ProfileImageHolder.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
			AbsoluteLayout.SetLayoutBounds(ProfileImageHolder, new Rectangle(0.5, 0, 130, 130));
			AbsoluteLayout.SetLayoutFlags(ProfileImageHolder, AbsoluteLayoutFlags.PositionProportional);
			CanDashboardProfileDashbordAbslyt.Children.Add(ProfileImageHolder);

			ImageLoading = new ActivityIndicator
			{
				AutomationId = "indicator_CandidateProfile_imageLoading",
				InputTransparent = true,
				StyleId = "ImageLoading"
			};
			AbsoluteLayout.SetLayoutBounds(ImageLoading, new Rectangle(0.5, 90, 30, 30));
			AbsoluteLayout.SetLayoutFlags(ImageLoading, AbsoluteLayoutFlags.XProportional);
			CanDashboardProfileDashbordAbslyt.Children.Add(ImageLoading);

			CandDashboardProfileNameStklyt = new StackLayout
			{
				Spacing = 15,
				StyleId = "CandDashboardProfileNameStklyt"
			};
			AbsoluteLayout.SetLayoutBounds(CandDashboardProfileNameStklyt, new Rectangle(0, 0.75, 1, 0.2));
			AbsoluteLayout.SetLayoutFlags(CandDashboardProfileNameStklyt, AbsoluteLayoutFlags.All);

			CandDashboardProfileName = new CustomLabel
			{
				AutomationId = "lbl_CandidateProfile_profileName",
				FontFamily = "Avenir Next",
				FontSize = DraveRel.Utilities.FontSizes.LargeHeadingFontSize,
				HorizontalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.TailTruncation,
				Margin = new Thickness(10, 0, 10, 0),
				StyleId = "uit_cand_dashboard_profile_name",
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			CandDashboardProfileName.SetBinding(Label.TextProperty, "ProfileName");
			CandDashboardProfileNameStklyt.Children.Add(CandDashboardProfileName);
			CanDashboardProfileDashbordAbslyt.Children.Add(CandDashboardProfileNameStklyt);

			CandDashboardStarRating = new SfRating
			{
				AutomationId = "rating_CandidateProfile",
				HorizontalOptions = LayoutOptions.Center,
				ItemCount = 5,
				ItemSize = 15,
				Precision = Precision.Exact,
				ReadOnly = true,
				StyleId = "uit_cand_dashboard_profile_sfRatingprofile",
				TooltipBackgroundColor = Color.FromHex("#FFD700"),
				TooltipPlacement = TooltipPlacement.None,
				TooltipPrecision = 0,
				VerticalOptions = LayoutOptions.Center
			};
			CandDashboardStarRating.SetBinding(IsVisibleProperty, "IsStarRatingVisible");
			CandDashboardStarRating.SetBinding(SfRating.RatingSettingsProperty, "SfRatingSettings");
			CandDashboardStarRating.SetBinding(SfRating.ValueProperty, "StarRating");
			AbsoluteLayout.SetLayoutBounds(CandDashboardStarRating, new Rectangle(0.5, 0.85, 0.3, 0.1));
			AbsoluteLayout.SetLayoutFlags(CandDashboardStarRating, AbsoluteLayoutFlags.All);
			CanDashboardProfileDashbordAbslyt.Children.Add(CandDashboardStarRating);

			contentGrid.Children.Add(CanDashboardProfileDashbordAbslyt);

			Place(MainGrid, contentGrid, 1, 0);

			Content = MainGrid;
		}

		/// <summary>
		/// Writes only the row and column, so any span the caller set beforehand survives, then
		/// adds the child so it lands in its cell at once.
		/// </summary>
		static void Place(Grid grid, View view, int row, int column)
		{
			Grid.SetRow(view, row);
			Grid.SetColumn(view, column);
			grid.Children.Add(view);
		}

		/// <summary>
		/// Resolves a localisation key outside XAML by calling the extension's ProvideValue with no
		/// service provider and casting the result to string.
		/// </summary>
		static string Translate(string key)
		{
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}

		/// <summary>
		/// Draws the 65-unit circle behind each 78x78 header button; the icon from CreateCircleIcon
		/// is added after it, so the icon draws on top.
		/// </summary>
		static CircleShape CreateCircle(Color color)
		{
			var circle = new CircleShape();
			circle.SetValue(CircleShape.SizeProperty, 65d);
			circle.SetValue(CircleShape.ColorProperty, color);
			return circle;
		}

		static IconView CreateCircleIcon(string source, Color color)
		{
			var icon = new IconView
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			icon.SetValue(IconView.SizeProperty, 25d);
			icon.SetValue(IconView.SourceProperty, source);
			icon.SetValue(IconView.ColorProperty, color);
			return icon;
		}

		/// <summary>
		/// Serves both the add-picture button and the header camera tap, and returns without
		/// waiting for UploadImageAsync to finish.
		/// </summary>
		async private void OnAddProfilePicBtnTapped(object sender, EventArgs e)
		{
			viewModels.UploadImageAsync();
		}

		public void DashBoard(object sender, EventArgs args)
		{
			this.viewModels.OpenMenu();
		}

		/// <summary>
		/// Help button handler; it takes the same path the header video tap ends in.
		/// </summary>
		async void Handle_Clicked (object sender, System.EventArgs e)
		{
			ContinueButtonAction(sender, e);
		}

		/// <summary>
		/// When IsAnimate is set, a missing profile or image URL shows VideoDisableText and stops;
		/// otherwise a VideoUploadPopup opens. When IsAnimate is not set, the VideoScreen page is
		/// pushed modally instead. Any exception clears Lastvideonavigating and is only written to
		/// debug output.
		/// </summary>
		async void ContinueButtonAction(object sender, System.EventArgs e)
		{
			try
			{
				if(viewModels.IsAnimate)
				{
					if(viewModels.UserProfile == null || viewModels.UserProfile.ProfileImageUrl == null)
					{
						viewModels.OnAlertLaunch(StringResources.VideoDisableText);
						return;
					}
					// The value comes from the first TimeOuts entry whose Feature is "Video
					// Upload". An entry with Duration 90 gives the popup 90; a null or empty list,
					// or no match, leaves 120.
					int videotimeOut = 120;
					if (App.GAppSettings.TimeOuts != null && App.GAppSettings.TimeOuts.Count > 0)
					{
						var video = App.GAppSettings.TimeOuts.Where(x => x.Feature == "Video Upload");

						if (video != null && video.ToList().Count > 0)
						{
							videotimeOut = video.FirstOrDefault().Duration;
						}
					}

					viewModels.Lastvideonavigating = true;
					var result = await App.PopupNavigation.Instance.PushAsync(new VideoUploadPopup(videotimeOut));

					// A Yes answer ends the flow. An Okay confirmation requests the information
					// video screen without waiting for that navigation.
					if (result is DraveRel.Utilities.AllAlerts.AlertButtons)
					{ var ResultValue = (DraveRel.Utilities.AllAlerts.AlertButtons)result;

						if (ResultValue == DraveRel.Utilities.AllAlerts.AlertButtons.Yes)
						{ return ; }
					}

				   if (result is DraveRel.Utilities.AllAlerts.ConfirmationButtons)
					{var confirmVal = (DraveRel.Utilities.AllAlerts.ConfirmationButtons)result;
						if (confirmVal == DraveRel.Utilities.AllAlerts.ConfirmationButtons.Okay)
						{
							_ = AppNavigator.Instance.ScreenRequested(AppScreen.InformationVideoScreen);
						}
					}

					return ;
				}

				viewModels.Lastvideonavigating = true;
				// Navigate

				var candidateVideoObject = new CandidateVideo();
				candidateVideoObject.IsInformationVideo = true;
				// The VideoScreen view model's CurrentPage is cast to BaseView so it can receive
				// the CandidateVideo flagged as an information video.
				var viewModel = App.DashBoardViewModel.GetViewModel(AppScreen.VideoScreen);
				var viewController = viewModel.CurrentPage as BaseView;
				viewController.CandidateVideoObject = candidateVideoObject;
				_ = viewModel.NavigationService.PushModalAsync(viewController);
					
				
			}

			catch(Exception ex)
			{
				viewModels.Lastvideonavigating = false;
				Debug.WriteLine("Error in Continue Button "+ex.Message);
				Debug.WriteLine("Error in Continue Button "+ex.StackTrace);
			}
		}



		/// <summary>
		/// Shows the Takeapic alert when the local image is a URI containing the add_profile_image
		/// placeholder path, then continues into ContinueButtonAction whether or not the alert was
		/// shown.
		/// </summary>
		async void OnVideoIconTapped (System.Object sender, System.EventArgs e)
		{
			if (viewModels.ProfileImageLocal != null && viewModels.ProfileImageLocal.Source != null)
			{
				var source = viewModels.ProfileImageLocal.Source as UriImageSource;

				if (source != null && source.Uri != null)
				{
					var value = source.Uri.ToString();

					if (value.Contains("DraveRel/add_profile_image.png"))
					{
						viewModels.OnAlertLaunch(StringResources.Takeapic);
					}

				}

				source = null;
			}


			ContinueButtonAction(sender, e);
		}

		/// <summary>
		/// Runs the same placeholder check as OnVideoIconTapped, then offers a choice between
		/// gallery and camera.
		/// </summary>
		async void OnProfileTapped(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (viewModels.ProfileImageLocal != null && viewModels.ProfileImageLocal.Source != null)
				{
					var source = viewModels.ProfileImageLocal.Source as UriImageSource;

					if (source != null && source.Uri != null)
					{
						var value = source.Uri.ToString();

						if (value.Contains("DraveRel/add_profile_image.png"))
						{
							viewModels.OnAlertLaunch(StringResources.Takeapic);
						}

					}

					source = null;
				}

				var uploadActionResult = await DisplayActionSheet(StringResources.YouCanAddImagesUsingCameraOrFromGallery,
						AppResources.TextCancel,
						AppResources.TextSelectFromGallery,
						AppResources.TextFromCamera);


				// Answers are matched to the camera and gallery resource texts ignoring case and
				// surrounding spaces, so Cancel or any other answer starts nothing.
				if (uploadActionResult.ToLower().Trim() == AppResources.TextFromCamera.ToLower().Trim())
				{
					viewModels.UploadImageFromCameraAsync();

				}

				else if (uploadActionResult.ToLower().Trim() == AppResources.TextSelectFromGallery.ToLower().Trim())
				{
					viewModels.UploadImageAsync();
				}
			}


			catch (Exception)
			{
				// Reached if anything above throws: the sheet is shown again with the AppResources
				// prompt, and a second failure is only logged.
				try
				{
					var uploadActionResult = await DisplayActionSheet(AppResources.YouCanAddImagesUsingCameraOrFromGallery,
						AppResources.TextCancel,
						AppResources.TextSelectFromGallery,
						AppResources.TextFromCamera);


					if (uploadActionResult.ToLower().Trim() == AppResources.TextFromCamera.ToLower().Trim())
					{
						viewModels.UploadImageFromCameraAsync();

					}

					else if (uploadActionResult.ToLower().Trim() == AppResources.TextSelectFromGallery.ToLower().Trim())
					{
						viewModels.UploadImageAsync();
					}

				}

				catch (Exception ex)
				{
					Debug.WriteLine("Take Outer exception" + ex.Message);
				}
			}

		}
	}
}
