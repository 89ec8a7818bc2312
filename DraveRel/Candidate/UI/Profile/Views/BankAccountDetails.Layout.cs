/*
 * Builds the bank account details page in code. A four-row grid holds a gradient header with a
 * close button and a title, a scrollable form, and a save button. InitializeComponent stores each
 * control in a field and uses static factory helpers for the repeated labels, entries, underlines
 * and picker rows. Entries and pickers bind by path to the inherited binding context, which is
 * expected to expose properties such as IbanNumber, PermitList and IsExpiryVisible.
 */
using Core.Base;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BankAccountDetails : BaseView
	{
		/// <summary>
		/// The star weights .1/.08/.74/.08 add up to 1, so they act as fractions of the page
		/// height. The gradient is added before the navigation grid, so the grid draws over it in
		/// row 0.
		/// </summary>
		private void InitializeComponent()
		{
			AutomationId = (string)((IMarkupExtension)new AutomationExtension { Text = "res_cand_profile_bankAccountDetails_headingLabel" }).ProvideValue(null);

			parentGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				BackgroundColor = Color.White,
				StyleId = "parentGrid"
			};
			parentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
			parentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.08, GridUnitType.Star) });
			parentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.74, GridUnitType.Star) });
			parentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.08, GridUnitType.Star) });

			// Header background
			backgroundNavigation = new GradientView
			{
				EndColor = Colors.BackgroundEndColor,
				Horizontal = true,
				StartColor = (Color)FindStaticResource("emerald"),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand,
				AutomationId = "img_BankAccountDetails_headertab",
				StyleId = "backgroundNavigation"
			};
			Grid.SetRow(backgroundNavigation, 0);
			parentGrid.Children.Add(backgroundNavigation);

			// Top navigation
			can_profile_bankAccnt_TopNavigationGrid = new Grid { StyleId = "can_profile_bankAccnt_TopNavigationGrid" };
			Grid.SetRow(can_profile_bankAccnt_TopNavigationGrid, 0);
			can_profile_bankAccnt_TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.3, GridUnitType.Star) });
			can_profile_bankAccnt_TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.7, GridUnitType.Star) });

			cand_profile_bankAccountDetails_closebtnImg = new LSImage
			{
				Margin = new Thickness(19, 0, 0, 0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				HeightRequest = 15,
				StyleId = "uit_cand_profile_bankAccountDetails_closebtnImg",
				AutomationId = "img_BankAccountDetails_closebtn",
				Source = new FontImageSource
				{
					Glyph = "\uE5CD",
					FontFamily = (OnPlatform<string>)FindStaticResource("MaterialFontFamily"),
					Color = Color.White
				}
			};
			Grid.SetRow(cand_profile_bankAccountDetails_closebtnImg, 1);
			can_profile_bankAccnt_TopNavigationGrid.Children.Add(cand_profile_bankAccountDetails_closebtnImg);

			cand_profile_bankAccountDetails_closebtn = new AndroidButton
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent,
				WidthRequest = 50,
				StyleId = "uit_cand_profile_bankAccountDetails_closebtn",
				AutomationId = "btn_BankAccountDetails_closebtn"
			};
			Grid.SetRow(cand_profile_bankAccountDetails_closebtn, 1);
			can_profile_bankAccnt_TopNavigationGrid.Children.Add(cand_profile_bankAccountDetails_closebtn);

			cand_profile_bankAccountDetails_headingLabel = new CustomLabelBold
			{
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				FontSize = FontSizes.MainHeadingFontsize,
				FontFamily = "AvenirNext-DemiBold",
				HorizontalOptions = LayoutOptions.Center,
				Text = Translate("res_cand_profile_bankAccountDetails_headingLabel"),
				StyleId = "uit_cand_profile_bankAccountDetails_headingLabel",
				AutomationId = "lbl_BankAccountDetails_heading"
			};
			Grid.SetRow(cand_profile_bankAccountDetails_headingLabel, 1);
			can_profile_bankAccnt_TopNavigationGrid.Children.Add(cand_profile_bankAccountDetails_headingLabel);
			parentGrid.Children.Add(can_profile_bankAccnt_TopNavigationGrid);

			// Form
			can_profile_bankAccountDetails_scroll = new CustomScrollView
			{
				BackgroundColor = Color.Transparent,
				StyleId = "uit_cd_joboffers_bankAcc_scroll"
			};
			Grid.SetRow(can_profile_bankAccountDetails_scroll, 2);

			var contentGrid = new Grid { BackgroundColor = Colors.WhiteColor };
			Grid.SetRow(contentGrid, 2);
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.8, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });

			cand_profile_bankAccountDetails_activityInd = new ActivityIndicator
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsEnabled = false,
				StyleId = "cand_profile_bankAccountDetails_activityInd",
				AutomationId = "indicator_BankAccountDetails_activityInd"
			};
			Grid.SetColumn(cand_profile_bankAccountDetails_activityInd, 0);
			Grid.SetColumnSpan(cand_profile_bankAccountDetails_activityInd, 3);
			contentGrid.Children.Add(cand_profile_bankAccountDetails_activityInd);

			var formStack = new StackLayout();
			Grid.SetColumn(formStack, 1);

			// IBAN
			cand_profile_bankAccountDetails_ibanNumber = CreateFieldLabel("res_cand_profile_bankAccountDetails_ibanNumber", "uit_cd_joboffers_bankAcc_iBAnLbl", "lbl_BankAccountDetails_ibanNumber");
			cand_profile_bankAccountDetails_ibanNumber.VerticalOptions = LayoutOptions.End;
			cand_profile_bankAccountDetails_ibanNumber.Margin = new Thickness(0, 10, 0, 0);
			formStack.Children.Add(cand_profile_bankAccountDetails_ibanNumber);
			cand_profile_bankAccountDetails_ibanNumberEntry = CreateEntry("IbanNumber", "uit_cand_profile_bankAccountDetails_ibanNumberEntry", "entry_BankAccountDetails_ibanNumber");
			formStack.Children.Add(cand_profile_bankAccountDetails_ibanNumberEntry);
			cand_profile_bankAccountDetails_ibanNumberBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_ibanNumberBoxView", "boxVw_BankAccountDetails_ibanNumber");
			formStack.Children.Add(cand_profile_bankAccountDetails_ibanNumberBoxView);

			// Account owner
			cand_profile_bankAccountDetails_bankAccountOwner = CreateFieldLabel("res_cand_profile_bankAccountDetails_bankAccountOwner", "uit_cd_joboffers_bankAcc_accOwnerLbl", "lbl_BankAccountDetails_bankAccountOwner");
			formStack.Children.Add(cand_profile_bankAccountDetails_bankAccountOwner);
			cand_profile_bankAccountDetails_BankAccountOwnerEntry = CreateEntry("BankAccountOwner", "uit_cand_profile_bankAccountDetails_bankAccountOwnerEntry", "entry_BankAccountDetails_bankAccountOwner");
			formStack.Children.Add(cand_profile_bankAccountDetails_BankAccountOwnerEntry);
			cand_profile_bankAccountDetails_bankAccountOwnerBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_bankAccountOwnerBoxView", "boxVw_BankAccountDetails_bankAccountOwner");
			formStack.Children.Add(cand_profile_bankAccountDetails_bankAccountOwnerBoxView);

			// Social security number
			cand_profile_bankAccountDetails_socialSecurityNumber = CreateFieldLabel("res_cand_profile_bankAccountDetails_socialSecurityNumber", "uit_cd_joboffers_bankAcc_SSNLbl", "lbl_BankAccountDetails_socialSecurityNumber");
			formStack.Children.Add(cand_profile_bankAccountDetails_socialSecurityNumber);
			cand_profile_bankAccountDetails_SocialSecurityNumberEntry = CreateEntry("AHVNumber", "uit_cand_profile_bankAccountDetails_socialSecurityNumberEntry", "entry_BankAccountDetails_socialSecurityNumber");
			formStack.Children.Add(cand_profile_bankAccountDetails_SocialSecurityNumberEntry);
			cand_profile_bankAccountDetails_socialSecurityNumberBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_socialSecurityNumberBoxView", "boxVw_BankAccountDetails_socialSecurityNumber");
			formStack.Children.Add(cand_profile_bankAccountDetails_socialSecurityNumberBoxView);

			// Civil status
			can_civilstatusgrid = CreatePickerGrid("can_civilstatusgrid");
			cand_profile_bankAccountDetails_civilStatus = CreateFieldLabel("res_cand_profile_bankAccountDetails_civilStatus", "uit_cand_profile_bankAccountDetails_civilStatus", "lbl_BankAccountDetails_civilStatus");
			Grid.SetRow(cand_profile_bankAccountDetails_civilStatus, 0);
			can_civilstatusgrid.Children.Add(cand_profile_bankAccountDetails_civilStatus);
			cand_profile_bankAccountDetails_civilStatusPicker = CreatePicker("uit_cand_profile_bankAccountDetails_civilStatusPicker", "picker_BankAccountDetails_civilStatus");
			cand_profile_bankAccountDetails_civilStatusPicker.SetBinding(MyPicker.ItemsSourceProperty, "CivilStatusList");
			cand_profile_bankAccountDetails_civilStatusPicker.SetBinding(Picker.SelectedIndexProperty, "SelectedCivilStatusIndex");
			cand_profile_bankAccountDetails_civilStatusPicker.SetBinding(MyPicker.SelectedItemProperty, "SelectedCivilStatus");
			can_civilstatusgrid.Children.Add(cand_profile_bankAccountDetails_civilStatusPicker);
			civilstatus_lbl = CreateValueLabel("civilstatus_lbl", "entry_BankAccountDetails_civilStatus_value");
			can_civilstatusgrid.Children.Add(civilstatus_lbl);
			cand_profile_bankAccountDetails_civilStatus_dropdownImage = CreateDropDownButton("uit_cd_joboffers_bankAcc_codePickerBtn", "btn_BankAccountDetails_civilStatus", LayoutOptions.Center);
			can_civilstatusgrid.Children.Add(cand_profile_bankAccountDetails_civilStatus_dropdownImage);
			formStack.Children.Add(can_civilstatusgrid);
			cand_profile_bankAccountDetails_civilStatusBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_civilStatusBoxView", "boxw_BankAccountDetails_civilStatus");
			formStack.Children.Add(cand_profile_bankAccountDetails_civilStatusBoxView);

			// Nationality
			can_nationalitygrid = CreatePickerGrid("can_nationalitygrid");
			cand_profile_bankAccountDetails_nationality = CreateFieldLabel("res_cand_profile_bankAccountDetails_nationality", "uit_cd_joboffers_bankAcc_natioanlityLbl", "lbl_BankAccountDetails_nationality");
			Grid.SetRow(cand_profile_bankAccountDetails_nationality, 0);
			can_nationalitygrid.Children.Add(cand_profile_bankAccountDetails_nationality);
			cand_profile_bankAccountDetails_nationalityPicker = CreatePicker("uit_cand_profile_bankAccountDetails_nationalityPicker", "picker_BankAccountDetails_nationality");
			cand_profile_bankAccountDetails_nationalityPicker.SetBinding(MyPicker.ItemsSourceProperty, "NationalityList");
			cand_profile_bankAccountDetails_nationalityPicker.SetBinding(MyPicker.SelectedItemProperty, "SelectedNationality");
			cand_profile_bankAccountDetails_nationalityPicker.SetBinding(Picker.SelectedIndexProperty, "SelectedNationalityIndex");
			can_nationalitygrid.Children.Add(cand_profile_bankAccountDetails_nationalityPicker);
			nationality_lbl = CreateValueLabel("nationality_lbl", "lbl_BankAccountDetails_nationality_value");
			can_nationalitygrid.Children.Add(nationality_lbl);
			cand_profile_bankAccountDetails_nationality_dropDownImage = CreateDropDownButton("uit_cd_joboffers_bankAcc_natioanlityBtn", "btn_BankAccountDetails_nationality", LayoutOptions.Center);
			can_nationalitygrid.Children.Add(cand_profile_bankAccountDetails_nationality_dropDownImage);
			formStack.Children.Add(can_nationalitygrid);
			cand_profile_bankAccountDetails_nationalityBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_nationalityBoxView", "boxVw_BankAccountDetails_nationality");
			formStack.Children.Add(cand_profile_bankAccountDetails_nationalityBoxView);

			// Permit
			can_permitgrid = CreatePickerGrid("can_permitgrid");
			cand_profile_bankAccountDetails_permitgrid = CreateFieldLabel("res_cand_profile_bankAccountDetails_permit", "uit_cd_joboffers_bankAcc_permitGridLbl", "lbl_BankAccountDetails_permit");
			Grid.SetRow(cand_profile_bankAccountDetails_permitgrid, 0);
			can_permitgrid.Children.Add(cand_profile_bankAccountDetails_permitgrid);
			cand_profile_bankAccountDetails_permitgridPicker = CreatePicker("uit_cand_profile_bankAccountDetails_permitgridPicker", "picker_BankAccountDetails_permit");
			cand_profile_bankAccountDetails_permitgridPicker.SetBinding(MyPicker.ItemsSourceProperty, "PermitList");
			cand_profile_bankAccountDetails_permitgridPicker.SetBinding(MyPicker.SelectedItemProperty, "SelectedPermit");
			cand_profile_bankAccountDetails_permitgridPicker.SetBinding(Picker.SelectedIndexProperty, "SelectedPermitIndex");
			can_permitgrid.Children.Add(cand_profile_bankAccountDetails_permitgridPicker);
			permit_lbl = CreateValueLabel("permit_lbl", "lbl_BankAccountDetails_permit_value");
			can_permitgrid.Children.Add(permit_lbl);
			cand_profile_bankAccountDetails_permitgrid_dropDownImage = CreateDropDownButton("uit_cd_joboffers_bankAcc_permitGridBtn1", "btn_BankAccountDetails_permit", LayoutOptions.Center);
			can_permitgrid.Children.Add(cand_profile_bankAccountDetails_permitgrid_dropDownImage);
			formStack.Children.Add(can_permitgrid);
			cand_profile_bankAccountDetails_permitgridBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_permitgridBoxView", "boxVw_BankAccountDetails_permit");
			formStack.Children.Add(cand_profile_bankAccountDetails_permitgridBoxView);

			// Permit expiry
			can_expirygrid = CreatePickerGrid("can_expirygrid");
			can_expirygrid.SetBinding(VisualElement.IsVisibleProperty, "IsExpiryVisible");
			cand_profile_bankAccountDetails_expirygrid = CreateFieldLabel("res_cand_profile_bankAccountDetails_permitExpiry", "uit_cd_joboffers_bankAcc_expiryGridLbl", "lbl_BankAccountDetails_expirygrid");
			Grid.SetRow(cand_profile_bankAccountDetails_expirygrid, 0);
			can_expirygrid.Children.Add(cand_profile_bankAccountDetails_expirygrid);
			cand_profile_bankAccountDetails_expirygridPicker = new MyDatePicker
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				TextColor = Color.Transparent,
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.Start,
				StyleId = "uit_cand_profile_bankAccountDetails_expirygridPicker",
				AutomationId = "picker_BankAccountDetails_expirygrid"
			};
			Grid.SetRow(cand_profile_bankAccountDetails_expirygridPicker, 1);
			cand_profile_bankAccountDetails_expirygridPicker.SetBinding(DatePicker.DateProperty, "SelectedDate");
			can_expirygrid.Children.Add(cand_profile_bankAccountDetails_expirygridPicker);
			expiry_lbl = CreateValueLabel("expiry_lbl", "lbl_BankAccountDetails_expirygrid_value");
			expiry_lbl.BackgroundColor = Color.White;
			expiry_lbl.SetBinding(Label.TextProperty, "ExpiryText");
			can_expirygrid.Children.Add(expiry_lbl);
			cand_profile_bankAccountDetails_expirygrid_dropDownImage = CreateDropDownButton("uit_cd_joboffers_bankAcc_expiryDateDDImg", "btn_BankAccountDetails_expirygrid", LayoutOptions.Start);
			can_expirygrid.Children.Add(cand_profile_bankAccountDetails_expirygrid_dropDownImage);
			formStack.Children.Add(can_expirygrid);
			cand_profile_bankAccountDetails_expirygridBoxView = CreateUnderline("uit_cand_profile_bankAccountDetails_expirygridBoxView", "boxVw_BankAccountDetails_expirygrid");
			cand_profile_bankAccountDetails_expirygridBoxView.SetBinding(VisualElement.IsVisibleProperty, "IsExpiryVisible");
			formStack.Children.Add(cand_profile_bankAccountDetails_expirygridBoxView);

			// Errors
			cand_profile_bankaccount_errorLabel = CreateErrorLabel("cand_profile_bankaccount_errorLabel", "lbl_BankAccountDetails_error");
			formStack.Children.Add(cand_profile_bankaccount_errorLabel);
			cand_profile_bankaccount_errorMsg = CreateErrorLabel("cand_profile_bankaccount_errorMsg", "lbl_BankAccountDetails_errorMsg");
			formStack.Children.Add(cand_profile_bankaccount_errorMsg);

			contentGrid.Children.Add(formStack);
			can_profile_bankAccountDetails_scroll.Content = contentGrid;
			parentGrid.Children.Add(can_profile_bankAccountDetails_scroll);

			// Save button
			cand_profile_bankAccountDetails_savebtn = new AndroidButton
			{
				Text = Translate("res_cand_profile_bankAccountDetails_savebtn"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				TextColor = Colors.WhiteColor,
				FontSize = 14,
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Avenir Next",
				StyleId = "uit_cand_profile_bankAccountDetails_savebtn",
				AutomationId = "btn_BankAccountDetails_savebtn"
			};
			Grid.SetRow(cand_profile_bankAccountDetails_savebtn, 3);
			cand_profile_bankAccountDetails_savebtn.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
			cand_profile_bankAccountDetails_savebtn.SetValue(Button.BorderRadiusProperty, 0);
			parentGrid.Children.Add(cand_profile_bankAccountDetails_savebtn);

			Content = parentGrid;
		}

		private object FindStaticResource(string key)
		{
			// The page's own dictionary is checked first. The application dictionary is used only
			// when the page lacks the key.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}

		private static string Translate(string key)
		{
			// Calls the markup extension directly with no service provider and casts its result to
			// string.
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}

		private static CustomLabel CreateFieldLabel(string textKey, string styleId, string automationId)
		{
			return new CustomLabel
			{
				HorizontalOptions = LayoutOptions.Start,
				Text = Translate(textKey),
				FontSize = FontSizes.LabelMediumFontsize,
				FontFamily = "Avenir Next",
				TextColor = Colors.BlackColor,
				StyleId = styleId,
				AutomationId = automationId
			};
		}

		private static MyEntryNoBorder CreateEntry(string bindingPath, string styleId, string automationId)
		{
			var entry = new MyEntryNoBorder
			{
				WidthRequest = 400,
				TextColor = Colors.BlackColor,
				FontSize = FontSizes.EntryFontsizeMedium,
				StyleId = styleId,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Start,
				AutomationId = automationId
			};
			// The binding names no source, so it resolves against the page's binding context.
			entry.SetBinding(Entry.TextProperty, bindingPath);
			return entry;
		}

		private static BoxView CreateUnderline(string styleId, string automationId)
		{
			var boxView = new BoxView
			{
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				StyleId = styleId,
				AutomationId = automationId
			};
			// A dynamic resource, so the colour follows any later replacement of the "zircon"
			// entry.
			boxView.SetDynamicResource(BoxView.ColorProperty, "zircon");
			return boxView;
		}

		private static Grid CreatePickerGrid(string styleId)
		{
			var grid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				StyleId = styleId
			};
			// The label goes in row 0; the picker, value label and arrow share row 1.
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.45, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.5, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.05, GridUnitType.Star) });
			return grid;
		}

		private static MyPicker CreatePicker(string styleId, string automationId)
		{
			// The picker ignores touches, and the value label added after it in the same cell
			// draws on top.
			var picker = new MyPicker
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				InputTransparent = true,
				StyleId = styleId,
				AutomationId = automationId
			};
			Grid.SetRow(picker, 1);
			return picker;
		}

		private static CustomLabel CreateValueLabel(string styleId, string automationId)
		{
			var label = new CustomLabel
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalTextAlignment = TextAlignment.End,
				FontSize = FontSizes.EntryFontsizeMedium,
				TextColor = Colors.BlackColor,
				StyleId = styleId,
				AutomationId = automationId
			};
			Grid.SetRow(label, 1);
			return label;
		}

		private static AndroidButton CreateDropDownButton(string styleId, string automationId, LayoutOptions verticalOptions)
		{
			var button = new AndroidButton
			{
				Image = "codepicker.png",
				InputTransparent = true,
				HeightRequest = 10,
				WidthRequest = 10,
				BackgroundColor = Colors.Transparent,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = verticalOptions,
				StyleId = styleId,
				AutomationId = automationId
			};
			// End alignment puts the 10x10 arrow at the right edge of the shared row.
			Grid.SetRow(button, 1);
			return button;
		}

		private static CustomLabel CreateErrorLabel(string styleId, string automationId)
		{
			var label = new CustomLabel
			{
				FontSize = FontSizes.LabelFontsize,
				FontFamily = "Avenir Next",
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				TextColor = Colors.LabelColorErrorMessage,
				StyleId = styleId,
				AutomationId = automationId
			};
			Grid.SetColumn(label, 1);
			return label;
		}
	}
}
