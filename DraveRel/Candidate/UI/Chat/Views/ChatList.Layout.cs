/*
 * Builds the chat list page in code. Named controls are registered in a name scope, and label
 * styles and the item template go into page resources. A gradient top bar with back and help
 * buttons sits above a pull-to-refresh list, a loading overlay and an empty-state panel.
 */
using Core.Base;
using FFImageLoading.Svg.Forms;
using DraveRel.Candidate.UI.Chat.ViewModels;
using DraveRel.Converter;
using DraveRel.Core.Behaviors;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Chat.Views
{
	public partial class ChatList : BaseView
	{
		private Grid Main_Grid;
		private Grid can_chat_chatListPage_TopNavigationGrid;
		private AndroidButton candi_chat_backbtn;
		private AndroidButton candidate_myshifts_Help_Android;
		private ListView can_chat_chatListPage_chatList;

		private static object StaticResource(string key)
		{
			return Application.Current.Resources[key];
		}

		private static void RegisterName(INameScope nameScope, string name, Element element)
		{
			nameScope.RegisterName(name, element);
			// An existing StyleId is kept; only an unset one takes the registered name.
			if (element.StyleId == null)
			{
				element.StyleId = name;
			}
		}

		private void InitializeComponent()
		{
			Main_Grid = new Grid();
			can_chat_chatListPage_TopNavigationGrid = new Grid();
			candi_chat_backbtn = new AndroidButton();
			candidate_myshifts_Help_Android = new AndroidButton();
			can_chat_chatListPage_chatList = new ListView(ListViewCachingStrategy.RecycleElement);

			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName("this", this);
			if (StyleId == null)
			{
				StyleId = "this";
			}
			RegisterName(nameScope, "Main_Grid", Main_Grid);
			RegisterName(nameScope, "can_chat_chatListPage_TopNavigationGrid", can_chat_chatListPage_TopNavigationGrid);
			RegisterName(nameScope, "candi_chat_backbtn", candi_chat_backbtn);
			RegisterName(nameScope, "candidate_myshifts_Help_Android", candidate_myshifts_Help_Android);
			RegisterName(nameScope, "can_chat_chatListPage_chatList", can_chat_chatListPage_chatList);

			// Page resources
			var resources = new ResourceDictionary();
			Resources = resources;
			resources.Add("NewChatMessageCount", new ChatMessageCountConverter());

			var iconLabel = new Style(typeof(Label));
			iconLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("UbuntuMediumFamily") });
			iconLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.WhiteColor });
			iconLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("ExtraBigFont") });
			iconLabel.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			resources.Add("IconLabel", iconLabel);

			var opponentNameLabel = new Style(typeof(Label));
			opponentNameLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoBoldFamily") });
			opponentNameLabel.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			opponentNameLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryDarkGreen });
			opponentNameLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("BigFont") });
			resources.Add("OpponentNameLabel", opponentNameLabel);

			var eventNameLabel = new Style(typeof(Label));
			eventNameLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoMediumFamily") });
			eventNameLabel.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			eventNameLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") });
			eventNameLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MediumFont") });
			resources.Add("EventNameLabel", eventNameLabel);

			var lastMessageLabel = new Style(typeof(Label));
			lastMessageLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoFamily") });
			lastMessageLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") });
			lastMessageLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SmallFont") });
			resources.Add("LastMessageLabel", lastMessageLabel);

			var dateTimeLabel = new Style(typeof(Label));
			dateTimeLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoMediumFamily") });
			dateTimeLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") });
			dateTimeLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SmallFont") });
			resources.Add("DateTimeLabel", dateTimeLabel);

			var messageCountLabel = new Style(typeof(Label));
			messageCountLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoBoldFamily") });
			messageCountLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.WhiteColor });
			messageCountLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MicroFont") });
			resources.Add("MessageCountLabel", messageCountLabel);

			var emptyChatLabel = new Style(typeof(Label));
			emptyChatLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = StaticResource("RobotoFamily") });
			emptyChatLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") });
			emptyChatLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("BigFont") });
			resources.Add("EmptyChatLabel", emptyChatLabel);

			var chatListTemplate = new DataTemplate();
			var templateLoader = new beg();
			templateLoader.parentValues = new object[] { chatListTemplate, resources, this };
			templateLoader.root = this;
			((IDataTemplate)chatListTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
			resources.Add("chatListTemplate", chatListTemplate);

			// Main layout
			Main_Grid.RowSpacing = 0d;
			Main_Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
			Main_Grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.9, GridUnitType.Star) });

			var gradient = new GradientView();
			Grid.SetRow(gradient, 0);
			gradient.EndColor = Colors.BackgroundEndColor;
			gradient.Horizontal = true;
			gradient.StartColor = (Color)StaticResource("emerald");
			gradient.HorizontalOptions = LayoutOptions.FillAndExpand;
			gradient.VerticalOptions = LayoutOptions.FillAndExpand;
			Main_Grid.Children.Add(gradient);

			// Top navigation bar
			Grid.SetRow(can_chat_chatListPage_TopNavigationGrid, 0);
			can_chat_chatListPage_TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.3, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.7, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.02, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.20, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.56, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.20, GridUnitType.Star) });
			can_chat_chatListPage_TopNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.02, GridUnitType.Star) });

			var menuIcon = new IconView();
			menuIcon.SetValue(IconView.SourceProperty, "menu.svg");
			Grid.SetRow(menuIcon, 1);
			menuIcon.SetValue(IconView.SizeProperty, 30d);
			Grid.SetColumn(menuIcon, 1);
			menuIcon.HorizontalOptions = LayoutOptions.Start;
			menuIcon.VerticalOptions = LayoutOptions.Center;
			menuIcon.HeightRequest = 30d;
			menuIcon.WidthRequest = 30d;
			menuIcon.AutomationId = "img_Hamburger_Menu_Icon";
			can_chat_chatListPage_TopNavigationGrid.Children.Add(menuIcon);

			candi_chat_backbtn.WidthRequest = 50d;
			candi_chat_backbtn.HorizontalOptions = LayoutOptions.Start;
			candi_chat_backbtn.VerticalOptions = LayoutOptions.Center;
			Grid.SetRow(candi_chat_backbtn, 1);
			Grid.SetColumn(candi_chat_backbtn, 1);
			candi_chat_backbtn.BackgroundColor = Colors.Transparent;
			candi_chat_backbtn.Clicked += Handle_ClickedBackButton;
			candi_chat_backbtn.StyleId = "uit_candi_chat_backbtn";
			can_chat_chatListPage_TopNavigationGrid.Children.Add(candi_chat_backbtn);

			var headingLabel = new CustomLabelBold();
			headingLabel.Text = "Chat";
			Grid.SetRow(headingLabel, 1);
			Grid.SetColumn(headingLabel, 2);
			headingLabel.HorizontalOptions = LayoutOptions.Center;
			headingLabel.VerticalOptions = LayoutOptions.Center;
			headingLabel.HorizontalTextAlignment = TextAlignment.Center;
			headingLabel.VerticalTextAlignment = TextAlignment.Center;
			headingLabel.TextColor = Colors.WhiteColor;
			headingLabel.FontSize = FontSizes.MainHeadingFontsize;
			headingLabel.FontFamily = "AvenirNext-DemiBold";
			headingLabel.StyleId = "uit_can_chat_chatlist_Mainheading_labl";
			can_chat_chatListPage_TopNavigationGrid.Children.Add(headingLabel);

			var helpIcon = new IconView();
			Grid.SetRow(helpIcon, 1);
			Grid.SetColumn(helpIcon, 3);
			helpIcon.WidthRequest = 30d;
			helpIcon.SetValue(IconView.SizeProperty, 30d);
			helpIcon.HorizontalOptions = LayoutOptions.End;
			helpIcon.VerticalOptions = LayoutOptions.Center;
			helpIcon.SetValue(IconView.SourceProperty, "navbar_help.svg");
			can_chat_chatListPage_TopNavigationGrid.Children.Add(helpIcon);

			candidate_myshifts_Help_Android.BackgroundColor = Color.Transparent;
			candidate_myshifts_Help_Android.WidthRequest = 30d;
			candidate_myshifts_Help_Android.HorizontalOptions = LayoutOptions.End;
			candidate_myshifts_Help_Android.VerticalOptions = LayoutOptions.Center;
			Grid.SetRow(candidate_myshifts_Help_Android, 1);
			Grid.SetColumn(candidate_myshifts_Help_Android, 3);
			candidate_myshifts_Help_Android.StyleId = "uit_can_activedashboard_hamburger_Android";
			candidate_myshifts_Help_Android.FontFamily = "Avenir Next";
			candidate_myshifts_Help_Android.Clicked += HelpTapped;
			can_chat_chatListPage_TopNavigationGrid.Children.Add(candidate_myshifts_Help_Android);

			Main_Grid.Children.Add(can_chat_chatListPage_TopNavigationGrid);

			// Chat list
			can_chat_chatListPage_chatList.BackgroundColor = Colors.BackgroundGrey;
			Grid.SetRow(can_chat_chatListPage_chatList, 1);
			can_chat_chatListPage_chatList.HorizontalOptions = LayoutOptions.FillAndExpand;
			can_chat_chatListPage_chatList.SetBinding(ListView.ItemsSourceProperty, "ChatList");
			can_chat_chatListPage_chatList.ItemTemplate = chatListTemplate;
			can_chat_chatListPage_chatList.SeparatorVisibility = SeparatorVisibility.None;
			can_chat_chatListPage_chatList.HasUnevenRows = true;
			can_chat_chatListPage_chatList.RowHeight = -1;
			can_chat_chatListPage_chatList.ItemTapped += Handle_ItemTapped;
			can_chat_chatListPage_chatList.SetBinding(ListView.IsRefreshingProperty, "ChatListRefreshing");
			can_chat_chatListPage_chatList.IsPullToRefreshEnabled = true;

			var refreshBehavior = new EventToCommandBehavior();
			refreshBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Refreshing");
			refreshBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "RefreshListCommand");
			can_chat_chatListPage_chatList.Behaviors.Add(refreshBehavior);

			can_chat_chatListPage_chatList.Header = new BoxView
			{
				BackgroundColor = Colors.BackgroundGrey,
				HeightRequest = 10d,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			can_chat_chatListPage_chatList.Footer = new BoxView
			{
				BackgroundColor = Colors.BackgroundGrey,
				HeightRequest = 10d,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Main_Grid.Children.Add(can_chat_chatListPage_chatList);

			// Loading indicator
			var loadingIndicator = new ActivityIndicator();
			Grid.SetRow(loadingIndicator, 1);
			loadingIndicator.SetBinding(VisualElement.IsEnabledProperty, "Loading");
			loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Loading");
			loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "Loading");
			loadingIndicator.HorizontalOptions = LayoutOptions.CenterAndExpand;
			loadingIndicator.VerticalOptions = LayoutOptions.CenterAndExpand;
			Main_Grid.Children.Add(loadingIndicator);

			var loadingOverlay = new Grid();
			Grid.SetRow(loadingOverlay, 1);
			loadingOverlay.HorizontalOptions = LayoutOptions.Fill;
			loadingOverlay.VerticalOptions = LayoutOptions.FillAndExpand;
			loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, "Loading");
			Main_Grid.Children.Add(loadingOverlay);

			// Empty state
			var emptyLayout = new Grid();
			Grid.SetRow(emptyLayout, 1);
			emptyLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			emptyLayout.VerticalOptions = LayoutOptions.FillAndExpand;
			emptyLayout.SetBinding(VisualElement.IsVisibleProperty, "EmptyLayoutVisible");
			emptyLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.10, GridUnitType.Star) });
			emptyLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.8, GridUnitType.Star) });
			emptyLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.10, GridUnitType.Star) });
			emptyLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.3, GridUnitType.Star) });
			emptyLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.2, GridUnitType.Star) });
			emptyLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.2, GridUnitType.Star) });
			emptyLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.3, GridUnitType.Star) });

			var chatBubbles = new SvgCachedImage();
			chatBubbles.Source = "Chat_Bubbles.svg";
			Grid.SetColumn(chatBubbles, 1);
			Grid.SetRow(chatBubbles, 1);
			chatBubbles.VerticalOptions = LayoutOptions.End;
			chatBubbles.HorizontalOptions = LayoutOptions.Center;
			chatBubbles.WidthRequest = 175d;
			emptyLayout.Children.Add(chatBubbles);

			var emptyMessage = new Label();
			Grid.SetColumn(emptyMessage, 1);
			Grid.SetRow(emptyMessage, 2);
			var translate = new TranslateExtension();
			translate.Text = "res_candi_chat_chatprehired_msg";
			emptyMessage.Text = (string)((IMarkupExtension)translate).ProvideValue(null);
			emptyMessage.SetDynamicResource(VisualElement.StyleProperty, "EmptyChatLabel");
			emptyMessage.HorizontalOptions = LayoutOptions.Center;
			emptyMessage.HorizontalTextAlignment = TextAlignment.Center;
			emptyMessage.VerticalTextAlignment = TextAlignment.Start;
			emptyMessage.VerticalOptions = LayoutOptions.Start;
			emptyLayout.Children.Add(emptyMessage);

			Main_Grid.Children.Add(emptyLayout);

			Content = Main_Grid;
		}
	}
}
