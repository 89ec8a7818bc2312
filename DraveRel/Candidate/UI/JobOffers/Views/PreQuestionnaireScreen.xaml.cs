/*
 * Builds, in code, the visual tree of a page with three full-size panels: a start-questionnaire
 * panel, a questionnaire-done panel and a pre-schedule panel. InitializeComponent stacks the three
 * panels and a busy overlay in one cell of a root grid. Each panel's IsVisible is bound to its own
 * path, so the binding context decides which panel shows. The Build methods store the created
 * elements in fields and use small static factories for grids, images, labels and buttons. Sizes
 * are proportional star weights, and Place sets each child's grid position and span before it is
 * added.
 */
using System;
using Core.Base;
using DraveRel.Candidate.UI.JobOffers.ViewModels;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PreQuestionnaireScreen : BaseView
	{
		/// <summary>
		/// Column weights shared by most grids, in star units: 5%, 90% and 5% of the width, so
		/// content sits in the middle column between thin margins.
		/// </summary>
		private static readonly double[] SideColumns = { .05, .9, .05 };
		/// <summary>
		/// Header row weights in star units; the middle row (60 of 100) holds the icon and back
		/// controls, while the background image spans all three rows.
		/// </summary>
		private static readonly double[] HeaderRows = { 20, 60, 20 };
		/// <summary>
		/// Button-area row weights; the button sits in the middle row, taking 55% of its grid's
		/// height above a 35% bottom gap.
		/// </summary>
		private static readonly double[] ButtonRows = { .1, .55, .35 };
		private static readonly Color ActionButtonColor = Color.FromHex("#54D356");

		/// <summary>
		/// The elements are kept in fields once built; the three section grids are children of
		/// main_grid, and the other fields point into their subtrees.
		/// </summary>
		private Grid main_grid;
		private Grid main_gridPreQuestionnaire;
		private Image pageBackground;
		private Image interviewQuestionnaire;
		private AndroidButton preQuestionnaireScreen_backbtn;
		private AndroidButton preQuestionnaireScreen_backbtnClick;
		private StackLayout preQuestionnaireStackLayout;
		private Image interviewQuestionIcon;
		private Grid preQuestionnaireContentText;
		private CustomLabelBold interviewQuestionText;
		private Image interviewQuestionnaire2;
		private AndroidButton can_preQuestionnaire_start_button;
		private Grid main_gridQuestionnaireDone;
		private Image pageBackgroundQuestionnaireDone;
		private Image interviewQuestionnaireDone;
		private Image interviewQuestionnaireDone2;
		private StackLayout questionnaireDoneStackLayout;
		private Image interviewQuestionIconQuestionnaireDone;
		private CustomLabelBold interviewQuestionTextQuestionnaireDone;
		private AndroidButton can_QuestionnaireDone_gotit_button;
		private Grid main_gridPreSchedule;
		private Image pageBackgroundPreSchedule;
		private Image interviewPreSchedule;
		private AndroidButton preSchedule_backbtn;
		private AndroidButton preSchedule_backbtnClick;
		private Image interviewPreSchedule2;
		private StackLayout preScheduleStackLayout;
		private Image preScheduleCalendar;
		private Image preScheduleCall;
		private Image preScheduleTick;
		private CustomLabelBold interviewQuestionTextPreSchedule;
		private AndroidButton can_PreSchedule_schedule_button;

		/// <summary>
		/// Children are added to main_grid with no row or column, so all of them share its one cell
		/// and overlap. Later children draw above earlier ones, which puts the busy overlay above
		/// every panel. Which panel is seen depends only on the bound visibility flags, so several
		/// panels show at once if several flags are true.
		/// </summary>
		private void InitializeComponent()
		{
			AutomationId = (string)((IMarkupExtension)new AutomationExtension { Text = "PreQuestionnaire" }).ProvideValue(null);

			main_grid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 0,
				RowSpacing = 0
			};

			main_gridPreQuestionnaire = BuildPreQuestionnaireGrid();
			main_grid.Children.Add(main_gridPreQuestionnaire);

			main_gridQuestionnaireDone = BuildQuestionnaireDoneGrid();
			main_grid.Children.Add(main_gridQuestionnaireDone);

			main_gridPreSchedule = BuildPreScheduleGrid();
			main_grid.Children.Add(main_gridPreSchedule);

			main_grid.Children.Add(BuildBusyGrid());

			Content = main_grid;
		}

		/// <summary>
		/// Builds the start panel. Its seven rows weigh 22, 8, 33, 2, 18, 5 and 12, which sum to
		/// 100; on an 800-unit-tall page, row 0 gets 176 units and row 1 gets 64. Rows 3 and 5 hold
		/// nothing and act as gaps.
		/// </summary>
		private Grid BuildPreQuestionnaireGrid()
		{
			var grid = CreateSectionGrid("IsPreQuestionnaireVisible", new double[] { 22, 8, 33, 2, 18, 5, 12 });

			// The header spans rows 0 and 1 and all three columns. Its background covers columns 1
			// and 2 only, so the left 5% column shows the panel's white.
			var header = Place(CreateGrid(0, HeaderRows, SideColumns), 0, 0, 2, 3);
			pageBackground = Place(CreateImage("img_PreQuestionnaireScreen_HeadBG", "preQuestionnaireHeadBG.png", Aspect.Fill), 0, 1, 3, 2);
			header.Children.Add(pageBackground);

			var iconGrid = Place(CreateGrid(5, null, SideColumns), 1, 1);
			interviewQuestionnaire = Place(CreateIcon("img_PreQuestionnaireScreen_InterviewQuestionnaire", "interviewQuestionnaire.png", LayoutOptions.Center, LayoutOptions.Start), 0, 1);
			iconGrid.Children.Add(interviewQuestionnaire);
			header.Children.Add(iconGrid);

			// The arrow glyph and the transparent tap target share cell (1,1) of the header; the
			// target is added after the arrow, so it lies on top and receives the taps.
			preQuestionnaireScreen_backbtn = Place(CreateBackArrow(), 1, 1);
			header.Children.Add(preQuestionnaireScreen_backbtn);

			preQuestionnaireScreen_backbtnClick = Place(CreateBackButton(40), 1, 1);
			header.Children.Add(preQuestionnaireScreen_backbtnClick);
			grid.Children.Add(header);

			// The content grid covers rows 1 and 2 of the panel, so its top overlaps the lower
			// part of the header; because it is added later, it draws over that part.
			var content = Place(CreateFillGrid(0, null, null), 1, 1, 2, 1);
			preQuestionnaireStackLayout = CreateStack(20);
			interviewQuestionIcon = CreateIcon("img_PreQuestionnaireScreen_InterviewQuestionIcon", "interviewQuestionIcon.png", LayoutOptions.Center, LayoutOptions.Center);
			preQuestionnaireStackLayout.Children.Add(interviewQuestionIcon);

			// The text columns are 7.5%, 85% and 7.5%, which narrows the label a little more than
			// SideColumns does.
			preQuestionnaireContentText = CreateFillGrid(0, null, new[] { .075, .85, .075 });
			interviewQuestionText = Place(CreateHeadingLabel("lbl_PreQuestionnaireScreen_InterviewQuestionText", "res_cand_preQuestionnaire_interviewQuestionText", LayoutOptions.Start, TextAlignment.Start), 0, 1);
			preQuestionnaireContentText.Children.Add(interviewQuestionText);
			preQuestionnaireStackLayout.Children.Add(preQuestionnaireContentText);
			content.Children.Add(preQuestionnaireStackLayout);
			grid.Children.Add(content);

			var imageGrid = Place(CreateFillGrid(5, null, SideColumns), 4, 1);
			// Passing null leaves this image's AutomationId unset, unlike its siblings.
			interviewQuestionnaire2 = Place(CreateIcon(null, "interviewQuestionnaire2.png", LayoutOptions.Start, LayoutOptions.Start), 0, 1);
			imageGrid.Children.Add(interviewQuestionnaire2);
			grid.Children.Add(imageGrid);

			// Unlike the button grids of the other two panels, this one uses a column spacing of
			// 5.
			var buttonGrid = Place(CreateFillGrid(5, ButtonRows, SideColumns), 6, 1);
			can_preQuestionnaire_start_button = Place(CreateActionButton("btn_PreQuestionnaireScreen_StartQuestionnaire", "can_preQuestionnaire_start_buttonText", Handle_StartClicked), 1, 1);
			buttonGrid.Children.Add(can_preQuestionnaire_start_button);
			grid.Children.Add(buttonGrid);

			return grid;
		}

		/// <summary>
		/// Builds the done panel with four rows weighing 30, 18, 40 and 12: header, image, icon
		/// with text, then the button. It has no back control, so the Got It button is its only
		/// button.
		/// </summary>
		private Grid BuildQuestionnaireDoneGrid()
		{
			var grid = CreateSectionGrid("IsQuestionnaireDoneVisible", new double[] { 30, 18, 40, 12 });

			var header = Place(CreateGrid(0, HeaderRows, SideColumns), 0, 0, 1, 3);
			pageBackgroundQuestionnaireDone = Place(CreateImage("img_PreQuestionnaireScreen_HeadBG2", "preQuestionnaireHeadBG.png", Aspect.Fill), 0, 1, 3, 2);
			header.Children.Add(pageBackgroundQuestionnaireDone);

			var iconGrid = Place(CreateGrid(5, null, SideColumns), 1, 1);
			interviewQuestionnaireDone = Place(CreateIcon("img_PreQuestionnaireScreen_Done", "QuestionnaireDone.png", LayoutOptions.Center, LayoutOptions.Start), 0, 1);
			iconGrid.Children.Add(interviewQuestionnaireDone);
			header.Children.Add(iconGrid);
			grid.Children.Add(header);

			var imageGrid = Place(CreateFillGrid(5, null, SideColumns), 1, 1);
			interviewQuestionnaireDone2 = Place(CreateIcon("img_PreQuestionnaireScreen_Done2", "QuestionnaireDone2.png", LayoutOptions.Center, LayoutOptions.Start), 0, 1);
			imageGrid.Children.Add(interviewQuestionnaireDone2);
			grid.Children.Add(imageGrid);

			var content = Place(CreateFillGrid(0, null, null), 2, 1);
			questionnaireDoneStackLayout = CreateStack(10);
			interviewQuestionIconQuestionnaireDone = CreateIcon("img_PreQuestionnaireScreen_Submitted", "interviewQuestionSubmitted.png", LayoutOptions.Center, LayoutOptions.Center);
			questionnaireDoneStackLayout.Children.Add(interviewQuestionIconQuestionnaireDone);

			var textGrid = CreateFillGrid(5, null, SideColumns);
			interviewQuestionTextQuestionnaireDone = Place(CreateHeadingLabel("lbl_PreQuestionnaireScreen_InterviewQuestionDone", "res_cand_preQuestionnaire_interviewQuestionDoneText", LayoutOptions.Center, TextAlignment.Center), 0, 1);
			textGrid.Children.Add(interviewQuestionTextQuestionnaireDone);
			questionnaireDoneStackLayout.Children.Add(textGrid);
			content.Children.Add(questionnaireDoneStackLayout);
			grid.Children.Add(content);

			var buttonGrid = Place(CreateFillGrid(0, ButtonRows, SideColumns), 3, 1);
			can_QuestionnaireDone_gotit_button = Place(CreateActionButton("btn_PreQuestionnaireScreen_GotIt", "res_cand_interview_questionnaire_submit_summary_got_it_label", Handle_GotItClicked), 1, 1);
			buttonGrid.Children.Add(can_QuestionnaireDone_gotit_button);
			grid.Children.Add(buttonGrid);

			return grid;
		}

		/// <summary>
		/// Builds the pre-schedule panel with the same row weights as the done panel. It adds back
		/// controls as in the start panel, with a 30-unit tap target instead of 40, and a row of
		/// three step images with separators between them.
		/// </summary>
		private Grid BuildPreScheduleGrid()
		{
			var grid = CreateSectionGrid("IsPreScheduleVisible", new double[] { 30, 18, 40, 12 });

			var header = Place(CreateGrid(0, HeaderRows, SideColumns), 0, 0, 1, 3);
			pageBackgroundPreSchedule = Place(CreateImage("img_PreQuestionnaireScreen_BackgroundPreSchedule", "preQuestionnaireHeadBG.png", Aspect.Fill), 0, 1, 3, 2);
			header.Children.Add(pageBackgroundPreSchedule);

			var iconGrid = Place(CreateGrid(5, null, SideColumns), 1, 1);
			interviewPreSchedule = Place(CreateIcon("img_PreQuestionnaireScreen_QuestionnaireDone", "QuestionnaireDone.png", LayoutOptions.Center, LayoutOptions.Start), 0, 1);
			iconGrid.Children.Add(interviewPreSchedule);
			header.Children.Add(iconGrid);

			preSchedule_backbtn = Place(CreateBackArrow(), 1, 1);
			header.Children.Add(preSchedule_backbtn);

			preSchedule_backbtnClick = Place(CreateBackButton(30), 1, 1);
			header.Children.Add(preSchedule_backbtnClick);
			grid.Children.Add(header);

			var imageGrid = Place(CreateFillGrid(5, null, SideColumns), 1, 1);
			interviewPreSchedule2 = Place(CreateIcon("img_PreQuestionnaireScreen_ScheduleInterview", "scheduleInterview.png", LayoutOptions.Center, LayoutOptions.Start), 0, 1);
			imageGrid.Children.Add(interviewPreSchedule2);
			grid.Children.Add(imageGrid);

			var content = Place(CreateFillGrid(0, null, null), 2, 1);
			preScheduleStackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical
			};

			// The seven column weights sum to 1. The step images take columns 1, 3 and 5 at 25%
			// each, the separators take columns 2 and 4 at 7.5% each, and the ends have 5%
			// margins. The grid is centered rather than filled, so its size comes from its
			// children.
			var stepsGrid = CreateGrid(0, null, new[] { .05, .25, .075, .25, .075, .25, .05 });
			stepsGrid.VerticalOptions = LayoutOptions.Center;
			stepsGrid.HorizontalOptions = LayoutOptions.Center;
			preScheduleCalendar = Place(CreateStepImage("img_PreQuestionnaireScreen_PreScheduleCalendar", "preScheduleCalendar.png"), 0, 1);
			stepsGrid.Children.Add(preScheduleCalendar);
			// Place returns the BoxView it is given, so the separators are added inline and are
			// not kept in fields.
			stepsGrid.Children.Add(Place(CreateSeparator(), 0, 2));
			preScheduleCall = Place(CreateStepImage("img_PreQuestionnaireScreen_PreScheduleCall", "preScheduleCall.png"), 0, 3);
			stepsGrid.Children.Add(preScheduleCall);
			stepsGrid.Children.Add(Place(CreateSeparator(), 0, 4));
			preScheduleTick = Place(CreateStepImage("img_PreQuestionnaireScreen_PreScheduleTick", "preScheduleTick.png"), 0, 5);
			stepsGrid.Children.Add(preScheduleTick);
			preScheduleStackLayout.Children.Add(stepsGrid);

			var textGrid = CreateFillGrid(0, null, new[] { .1, .8, .1 });
			interviewQuestionTextPreSchedule = Place(CreateHeadingLabel("lbl_PreQuestionnaireScreen_InterviewPreschedule", "res_cand_preQuestionnaire_interviewPreScheduleText", LayoutOptions.Center, TextAlignment.Center), 0, 1);
			textGrid.Children.Add(interviewQuestionTextPreSchedule);
			preScheduleStackLayout.Children.Add(textGrid);
			content.Children.Add(preScheduleStackLayout);
			grid.Children.Add(content);

			var buttonGrid = Place(CreateFillGrid(0, ButtonRows, SideColumns), 3, 1);
			can_PreSchedule_schedule_button = Place(CreateActionButton("btn_PreQuestionnaireScreen_ScheduleCall", "res_can_scheduleinterview_headtxt", Handle_ScheduleClicked), 1, 1);
			buttonGrid.Children.Add(can_PreSchedule_schedule_button);
			grid.Children.Add(buttonGrid);

			return grid;
		}

		/// <summary>
		/// Overlay shown while IsBusy is true. The grid's visibility and the indicator's
		/// visibility, running state and enabled state all follow the same path, so the spinner
		/// runs only while it is shown.
		/// </summary>
		private Grid BuildBusyGrid()
		{
			var grid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			grid.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

			var indicator = new ActivityIndicator
			{
				AutomationId = "indicator_PreQuestionnaireScreen",
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			indicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
			indicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
			indicator.SetBinding(VisualElement.IsEnabledProperty, "IsBusy");
			grid.Children.Add(indicator);

			return grid;
		}

		/// <summary>
		/// Top-level panel grid: white, filling the page, with no spacing and its visibility bound
		/// to the given path. Its columns are always SideColumns.
		/// </summary>
		private static Grid CreateSectionGrid(string visibilityPath, double[] rows)
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = Color.White
			};
			grid.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			AddDefinitions(grid, rows, SideColumns);
			return grid;
		}

		/// <summary>
		/// Base grid factory with a transparent background and no row spacing. It leaves the layout
		/// options at their defaults, and CreateFillGrid changes them to fill.
		/// </summary>
		private static Grid CreateGrid(double columnSpacing, double[] rows, double[] columns)
		{
			var grid = new Grid
			{
				ColumnSpacing = columnSpacing,
				RowSpacing = 0,
				BackgroundColor = Color.Transparent
			};
			AddDefinitions(grid, rows, columns);
			return grid;
		}

		private static Grid CreateFillGrid(double columnSpacing, double[] rows, double[] columns)
		{
			var grid = CreateGrid(columnSpacing, rows, columns);
			grid.VerticalOptions = LayoutOptions.FillAndExpand;
			grid.HorizontalOptions = LayoutOptions.FillAndExpand;
			return grid;
		}

		/// <summary>
		/// Adds star-sized rows and columns from the weights; a null array adds no definitions of
		/// that kind. Star weights are relative, so { .05, .9, .05 } and { 5, 90, 5 } split the
		/// space the same way.
		/// </summary>
		private static void AddDefinitions(Grid grid, double[] rows, double[] columns)
		{
			if (rows != null)
			{
				foreach (var height in rows)
					grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height, GridUnitType.Star) });
			}
			if (columns != null)
			{
				foreach (var width in columns)
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
			}
		}

		/// <summary>
		/// Sets all four grid attached properties, spans included, and returns the same view typed
		/// as T. This lets a caller assign a field and position the view in one expression. Nothing
		/// is added to a grid here.
		/// </summary>
		private static T Place<T>(T view, int row, int column, int rowSpan = 1, int columnSpan = 1) where T : BindableObject
		{
			Grid.SetRow(view, row);
			Grid.SetColumn(view, column);
			Grid.SetRowSpan(view, rowSpan);
			Grid.SetColumnSpan(view, columnSpan);
			return view;
		}

		private static StackLayout CreateStack(double spacing)
		{
			return new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Spacing = spacing
			};
		}

		/// <summary>
		/// The string source converts implicitly to an ImageSource. A null automationId leaves
		/// AutomationId untouched.
		/// </summary>
		private static Image CreateImage(string automationId, string source, Aspect aspect)
		{
			var image = new Image { Source = source, Aspect = aspect };
			if (automationId != null)
				image.AutomationId = automationId;
			return image;
		}

		/// <summary>
		/// Icons keep their aspect ratio. Note the parameter order: vertical options come first, so
		/// callers passing (Center, Start) get a vertically centered, left-aligned icon.
		/// </summary>
		private static Image CreateIcon(string automationId, string source, LayoutOptions verticalOptions, LayoutOptions horizontalOptions)
		{
			var image = CreateImage(automationId, source, Aspect.AspectFit);
			image.VerticalOptions = verticalOptions;
			image.HorizontalOptions = horizontalOptions;
			return image;
		}

		/// <summary>
		/// Step images request 137 by 137 units; the grid column they sit in can still limit their
		/// actual size.
		/// </summary>
		private static Image CreateStepImage(string automationId, string source)
		{
			var image = CreateIcon(automationId, source, LayoutOptions.Center, LayoutOptions.Center);
			image.HeightRequest = 137;
			image.WidthRequest = 137;
			return image;
		}

		/// <summary>
		/// Both separators get the same AutomationId. Their color comes from the dynamic resource
		/// aircraft-white, so it follows later changes to that resource.
		/// </summary>
		private static BoxView CreateSeparator()
		{
			var separator = new BoxView
			{
				AutomationId = "boxVw_PreQuestionnaireScreen_PricingSeparator2",
				HeightRequest = 7,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			separator.SetDynamicResource(BoxView.ColorProperty, "aircraft-white");
			return separator;
		}

		/// <summary>
		/// A visual-only arrow: its text is a glyph in the font that MaterialFontFamily resolves
		/// to, and it has no Clicked handler. Taps go to the button from CreateBackButton laid over
		/// it. This is an instance method because GetStringResource reads this page's resources.
		/// </summary>
		private AndroidButton CreateBackArrow()
		{
			return new AndroidButton
			{
				AutomationId = "btn_PreQuestionnaireScreen_ArrowLeft",
				BackgroundColor = Color.Transparent,
				CornerRadius = 15,
				FontSize = 30,
				FontFamily = GetStringResource("MaterialFontFamily"),
				HeightRequest = 30,
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(-10, 0, 0, 0),
				Text = "\uE314",
				TextColor = Colors.DisabledTextColor
			};
		}

		/// <summary>
		/// Invisible square tap target of the given size that calls BackToPrevoiusPage; its
		/// negative margins shift it up and to the left.
		/// </summary>
		private AndroidButton CreateBackButton(double size)
		{
			var button = new AndroidButton
			{
				AutomationId = "btn_PreQuestionnaireScreen_Back",
				Margin = new Thickness(-15, -10, 0, 0),
				WidthRequest = size,
				HeightRequest = size,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent
			};
			button.Clicked += BackToPrevoiusPage;
			return button;
		}

		/// <summary>
		/// Green filled action button that runs the given handler. The text is translated once
		/// here, so it does not follow later changes to the translation source.
		/// </summary>
		private static AndroidButton CreateActionButton(string automationId, string textKey, EventHandler clicked)
		{
			var button = new AndroidButton
			{
				AutomationId = automationId,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Text = Translate(textKey),
				TextColor = Colors.WhiteColor,
				BackgroundColor = ActionButtonColor,
				FontSize = 18,
				FontFamily = "AvenirNext-Medium"
			};
			button.Clicked += clicked;
			return button;
		}

		/// <summary>
		/// Bold, word-wrapped heading that is always horizontally centered; only the vertical
		/// layout option and the vertical text alignment vary by caller.
		/// </summary>
		private static CustomLabelBold CreateHeadingLabel(string automationId, string textKey, LayoutOptions verticalOptions, TextAlignment verticalTextAlignment)
		{
			return new CustomLabelBold
			{
				AutomationId = automationId,
				FontAttributes = FontAttributes.Bold,
				LabelFontStyle = FontStyle.Bold,
				Text = Translate(textKey),
				LineBreakMode = LineBreakMode.WordWrap,
				FontFamily = "AvenirNext-DemiBold",
				TextColor = Colors.WalkthroughPageSubHeadingColor,
				FontSize = 17,
				VerticalOptions = verticalOptions,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = verticalTextAlignment
			};
		}

		/// <summary>
		/// Runs the markup extension outside XAML with a null service provider and casts the result
		/// to string; a result that is not a string throws InvalidCastException.
		/// </summary>
		private static string Translate(string key)
		{
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}

		/// <summary>
		/// Looks up the key in this page's Resources first, then in the application's resources. If
		/// both lookups miss, or there is no current application, value stays null and null is
		/// returned.
		/// </summary>
		private string GetStringResource(string key)
		{
			object value;
			if (!Resources.TryGetValue(key, out value) && Application.Current != null)
				Application.Current.Resources.TryGetValue(key, out value);

			// An OnPlatform<string> entry converts implicitly to the value for the running
			// platform; any other value that is not a string yields null.
			if (value is OnPlatform<string> platformValue)
				return platformValue;
			return value as string;
		}
	}
}
