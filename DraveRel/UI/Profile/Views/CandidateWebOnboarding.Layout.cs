/*
 * Builds a password-setting screen in code: a scrollable white grid holding a name header, new and
 * confirm password fields, an activity indicator, error labels, terms and privacy links, and a
 * submit button. InitializeComponent calls one Create method per section. Each method returns a
 * view already tagged with its row in the outer grid, and the result is wrapped in a scroll view
 * inside a root grid assigned to Contents. Each password entry gets its own validator behavior,
 * and that field's underline colour and error label bind to it, so the password section must be
 * built before the error section. The submit button's Clicked event and the confirm entry's
 * Completed event both run ResetNewPassword, and the two link labels call GoToTermsAndConditions
 * and GoToPrivacyPolicy when tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;
using System.Runtime.CompilerServices;
using Core.Base;
using DraveRel.UI.Profile.ViewModels;
using ImageCircle.Forms.Plugin.Abstractions;
using Plugin.Media;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateWebOnboarding : BaseView
    {
        #region Layout
        /// <summary>
        /// Each field holds a named control so other code in the class can reach it; all of them
        /// stay null until InitializeComponent has run.
        /// </summary>
        private Grid maingrid;
        private CustomLabel cand_webonboarding_name;
        private CustomLabel cand_profile_resetPassword_PswdLabel;
        private MyEntryNoBorder cand_webOnboarding_PswdEntry;
        /// <summary>
        /// Kept as a field because both the new-password underline and the new-password error label
        /// use this instance as their binding source.
        /// </summary>
        private global::Core.PasswordValidatorBehavior newPasswordValidator;
        private BoxView cand_webOnboarding_newPswd_BoxView0;
        private BoxView cand_webOnboarding_newPwd_BoxView1;
        private Grid cand_profile_resetPassword_newPswdGrid;
        private CustomLabel cand_profile_resetPassword_confirmPswdLabel;
        private MyEntryNoBorder cand_webOnboarding_confirmPswdEntry;
        /// <summary>
        /// Binding source for the confirm field's underline colour and error label, mirroring
        /// newPasswordValidator.
        /// </summary>
        private global::Core.PasswordValidatorBehavior confirmPasswordValidator;
        private BoxView cand_webOnboarding_confirmPswd_BoxView0;
        private BoxView cand_webOnboarding_confirmPwd_BoxView1;
        private Grid cand_profile_resetPassword_confirmNewPswdGrid;
        private ActivityIndicator cand_webOnboarding_resetPwd_activityInd;
        private CustomLabel cand_webOnboarding_resetPwd_errorLabel;
        private CustomLabel cand_webOnboarding_newPassword_errorLabel;
        private CustomLabel cand_webOnboarding_confirmPassword_errorLabel;
        private Image cand_profile_resetPassword_errorImage;
        private CustomLabel cand_webOnboarding_resetPwd_errorMsg;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart1;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart2;
        private CustomLabel can_webonboardingTandC;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart6;
        private CustomLabel can_webonboardingPP;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart7;
        private StackLayout res_can_candidate_onboarding_bottompart;
        private Grid cand_profile_uploadPhoto_TC_grid_otherThan_De;
        private Grid cand_profile_uploadPhoto_childGrid;
        /// <summary>
        /// The submit button, despite its name; its Clicked event runs ResetNewPassword.
        /// </summary>
        private AndroidButton cand_webonBoardPassword_btnGrid;
        #endregion

        /// <summary>
        /// Font family name given to every label built in this class.
        /// </summary>
        private const string DefaultFontFamily = "Avenir Next";

        /// <summary>
        /// Row plan for maingrid: 0 header, 1 and 2 fixed at zero height and left empty, 3 password
        /// fields, 4 activity indicator and error grid sharing one row, 5 legal links, 6 submit
        /// button. The star weights .18+.25+.37+.10+.10 sum to 1.00, so row 4 gets 37 of every 100
        /// units of star space. Each section sets its own Grid.Row, so the add order only decides
        /// which of two views in row 4 is drawn on top. CreatePasswordSection must run before
        /// CreateErrorSection because the error labels bind to the validators it assigns.
        /// </summary>
        private void InitializeComponent()
        {
            maingrid = new Grid
            {
                StyleId = "maingrid",
                RowSpacing = 0,
                BackgroundColor = Color.White,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(.18) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = Star(.25) },
                    new RowDefinition { Height = Star(.37) },
                    new RowDefinition { Height = Star(.10) },
                    new RowDefinition { Height = Star(.10) }
                }
            };

            maingrid.Children.Add(CreateHeader());
            maingrid.Children.Add(CreatePasswordSection());
            maingrid.Children.Add(CreateActivitySection());
            maingrid.Children.Add(CreateErrorSection());
            maingrid.Children.Add(CreateLegalSection());
            maingrid.Children.Add(CreateSubmitButton());

            var scrollView = new ScrollView
            {
                BackgroundColor = Color.Transparent,
                Content = maingrid
            };
            Grid.SetRow(scrollView, 0);

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                Children = { scrollView }
            };

            Contents = rootGrid;
        }

        /// <summary>
        /// Header for maingrid row 0. A 3x2 grid with 7%/86%/7% columns puts the name label in row
        /// 1, column 1, leaving the upper 30% of the height as spacing.
        /// </summary>
        private View CreateHeader()
        {
            // Only styling is applied here; Text is left at its default.
            cand_webonboarding_name = new CustomLabel
            {
                StyleId = "uit_cand_dashboard_profile_aboutClientInfoDescription",
                FontFamily = DefaultFontFamily,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 18
            };
            // A dynamic resource rather than a fixed colour, so the label follows the 'off-black'
            // key if that dictionary entry is replaced.
            cand_webonboarding_name.SetDynamicResource(Label.TextColorProperty, "off-black");

            var nameLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { cand_webonboarding_name }
            };
            Grid.SetRow(nameLayout, 1);
            Grid.SetColumn(nameLayout, 1);

            var headerGrid = new Grid
            {
                HeightRequest = 25,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(0.07) },
                    new ColumnDefinition { Width = Star(0.86) },
                    new ColumnDefinition { Width = Star(0.07) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(0.3) },
                    new RowDefinition { Height = Star(0.7) }
                },
                Children = { nameLayout }
            };
            Grid.SetRow(headerGrid, 0);
            return headerGrid;
        }

        /// <summary>
        /// Builds two blocks of the same shape, each with a label in row 0, an entry in row 1 and
        /// two underlines in row 2 of a .4/.5/.1 field grid. The blocks are stacked in rows 1 and 2
        /// of a .05/.45/.45/.05 grid, which lands in maingrid row 3. Also assigns
        /// newPasswordValidator and confirmPasswordValidator, which CreateErrorSection binds to
        /// afterwards.
        /// </summary>
        private View CreatePasswordSection()
        {
            // New password
            cand_profile_resetPassword_PswdLabel = CreateFieldLabel(
                "res_cand_profile_resetlinkforgetpassword_newpassword_label",
                "uit_cand_profile_resetPasswrd_newPswrdLbl");

            cand_webOnboarding_PswdEntry = new MyEntryNoBorder();
            ConfigurePasswordEntry(cand_webOnboarding_PswdEntry, "NewPassword", "uit_cand_profile_resetPassword_newPswdEntry");
            // A fresh validator for this entry; the same object becomes the binding source for
            // this block's underline and error label.
            newPasswordValidator = CreatePasswordValidator();
            cand_webOnboarding_PswdEntry.Behaviors.Add(newPasswordValidator);

            cand_webOnboarding_newPswd_BoxView0 = CreateUnderline("uit_cand_profile_resetPassword_PswdBoxView");
            // An explicit binding source reads BoxViewColor from the validator rather than from
            // the page's BindingContext, so this underline's colour follows the validator's state.
            cand_webOnboarding_newPswd_BoxView0.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: newPasswordValidator));

            cand_webOnboarding_newPwd_BoxView1 = CreateUnderline("uit_cand_profile_resetPassword_PswdBoxView");
            // A second underline in the same row-2 cell, coloured by the 'zircon' resource instead
            // of being bound to the validator.
            cand_webOnboarding_newPwd_BoxView1.SetDynamicResource(BoxView.ColorProperty, "zircon");

            // Uses Xamarin's Color.White here, while the confirm block passes Colors.WhiteColor
            // from the app's Colors class.
            cand_profile_resetPassword_newPswdGrid = CreateFieldGrid(Color.White);
            cand_profile_resetPassword_newPswdGrid.StyleId = "cand_profile_resetPassword_newPswdGrid";
            Grid.SetRow(cand_profile_resetPassword_newPswdGrid, 1);
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_profile_resetPassword_PswdLabel);
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_webOnboarding_PswdEntry);
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_webOnboarding_newPswd_BoxView0);
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_webOnboarding_newPwd_BoxView1);

            // Confirm password
            cand_profile_resetPassword_confirmPswdLabel = CreateFieldLabel(
                "res_cand_profile_resetlinkforgetpassword_confirmpassword_label",
                "uit_cand_profile_changePasswrd_confirmPswrdLbl");

            cand_webOnboarding_confirmPswdEntry = new MyEntryNoBorder();
            ConfigurePasswordEntry(cand_webOnboarding_confirmPswdEntry, "ConfirmNewPassword", "uit_cand_profile_resetPassword_confirmPswdEntry");
            // Finishing input in the confirm field, for example with the return key, runs the same
            // ResetNewPassword handler as the submit button.
            cand_webOnboarding_confirmPswdEntry.Completed += ResetNewPassword;
            confirmPasswordValidator = CreatePasswordValidator();
            cand_webOnboarding_confirmPswdEntry.Behaviors.Add(confirmPasswordValidator);

            cand_webOnboarding_confirmPswd_BoxView0 = CreateUnderline("uit_cand_profile_resetPassword_confirmPswdBoxView");
            // Same validator-bound underline pattern as the new-password block, bound to
            // confirmPasswordValidator.
            cand_webOnboarding_confirmPswd_BoxView0.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: confirmPasswordValidator));

            cand_webOnboarding_confirmPwd_BoxView1 = CreateUnderline("uit_cand_profile_resetPassword_confirmPswdBoxView1");
            cand_webOnboarding_confirmPwd_BoxView1.SetDynamicResource(BoxView.ColorProperty, "zircon");

            cand_profile_resetPassword_confirmNewPswdGrid = CreateFieldGrid(Colors.WhiteColor);
            cand_profile_resetPassword_confirmNewPswdGrid.StyleId = "cand_profile_resetPassword_confirmNewPswdGrid";
            Grid.SetRow(cand_profile_resetPassword_confirmNewPswdGrid, 2);
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_profile_resetPassword_confirmPswdLabel);
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_webOnboarding_confirmPswdEntry);
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_webOnboarding_confirmPswd_BoxView0);
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_webOnboarding_confirmPwd_BoxView1);

            var passwordGrid = new Grid
            {
                HeightRequest = 25,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(0.05) },
                    new RowDefinition { Height = Star(0.45) },
                    new RowDefinition { Height = Star(0.45) },
                    new RowDefinition { Height = Star(0.05) }
                },
                Children =
                {
                    cand_profile_resetPassword_newPswdGrid,
                    cand_profile_resetPassword_confirmNewPswdGrid
                }
            };
            // Placed in maingrid row 3, the .25 star row.
            Grid.SetRow(passwordGrid, 3);
            return passwordGrid;
        }

        /// <summary>
        /// Centres an activity indicator in a white grid in maingrid row 4. CreateErrorSection
        /// places its grid in the same row, and because it is added later it is drawn above this
        /// one.
        /// </summary>
        private View CreateActivitySection()
        {
            // IsRunning is not set, so it keeps the control's default of false.
            cand_webOnboarding_resetPwd_activityInd = new ActivityIndicator
            {
                StyleId = "cand_webOnboarding_resetPwd_activityInd",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            var activityGrid = new Grid
            {
                BackgroundColor = Colors.WhiteColor,
                HeightRequest = 10,
                Children = { cand_webOnboarding_resetPwd_activityInd }
            };
            Grid.SetRow(activityGrid, 4);
            return activityGrid;
        }

        /// <summary>
        /// Depends on CreatePasswordSection having run first. If newPasswordValidator or
        /// confirmPasswordValidator were still null, the Binding would have no explicit source and
        /// would resolve ErrorMessage against the BindingContext instead. The grid uses rows
        /// .1/.6/.2/.1 and columns .1/.8/.1. The three labels from CreateErrorLabel all sit in row
        /// 1, column 1, so they overlay one another in that cell.
        /// </summary>
        private View CreateErrorSection()
        {
            cand_webOnboarding_resetPwd_errorLabel = CreateErrorLabel("cand_webOnboarding_resetPwd_errorLabel");
            cand_webOnboarding_resetPwd_errorLabel.LineBreakMode = LineBreakMode.WordWrap;

            cand_webOnboarding_newPassword_errorLabel = CreateErrorLabel("uit_cand_profile_changePassword_errorLabel");
            // Shows the new-password validator's ErrorMessage in the shared row-1, column-1 cell.
            cand_webOnboarding_newPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: newPasswordValidator));

            cand_webOnboarding_confirmPassword_errorLabel = CreateErrorLabel("uit_cand_profile_changePassword_errorLabel1");
            cand_webOnboarding_confirmPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: confirmPasswordValidator));

            // No Grid.Row or Grid.Column is set, so the image sits in row 0, column 0 (the narrow
            // 10% column), pushed to that cell's right edge by HorizontalOptions.End. No Source is
            // assigned here.
            cand_profile_resetPassword_errorImage = new Image
            {
                StyleId = "uit_profile_changePasswrd_erroImg",
                HorizontalOptions = LayoutOptions.End
            };

            cand_webOnboarding_resetPwd_errorMsg = CreateErrorLabel("cand_webOnboarding_resetPwd_errorMsg");
            cand_webOnboarding_resetPwd_errorMsg.LineBreakMode = LineBreakMode.WordWrap;
            // Moves the message out of the helper's default row 1 so that it spans rows 2 and 3
            // (weights .2 and .1) in column 1, below the overlaid labels.
            Grid.SetRow(cand_webOnboarding_resetPwd_errorMsg, 2);
            Grid.SetRowSpan(cand_webOnboarding_resetPwd_errorMsg, 2);

            var errorGrid = new Grid
            {
                BackgroundColor = Colors.WhiteColor,
                HeightRequest = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(.1) },
                    new RowDefinition { Height = Star(.6) },
                    new RowDefinition { Height = Star(.2) },
                    new RowDefinition { Height = Star(.1) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(0.1) },
                    new ColumnDefinition { Width = Star(0.8) },
                    new ColumnDefinition { Width = Star(0.1) }
                },
                Children =
                {
                    cand_webOnboarding_resetPwd_errorLabel,
                    cand_webOnboarding_newPassword_errorLabel,
                    cand_webOnboarding_confirmPassword_errorLabel,
                    cand_profile_resetPassword_errorImage,
                    cand_webOnboarding_resetPwd_errorMsg
                }
            };
            // Row 4, the same row as the activity grid.
            Grid.SetRow(errorGrid, 4);
            return errorGrid;
        }

        /// <summary>
        /// Builds two centred lines of legal text. The first line is two plain labels followed by a
        /// tappable terms link. The second is a plain label, a tappable privacy link and another
        /// plain label. Splitting the phrases across labels lets only the link labels carry a tap
        /// handler. Both lines sit in an inner grid that fills the full width of a padded child
        /// grid placed in maingrid row 5.
        /// </summary>
        private View CreateLegalSection()
        {
            // Thickness(0, 2, 0, 0) gives each label on the first line a top margin of 2.
            can_profile_SignUpOptions_labelBottomPart1 = CreateLegalTextLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart1",
                "uit_profile_signupOptions_lblBottompart1",
                new Thickness(0, 2, 0, 0));
            can_profile_SignUpOptions_labelBottomPart1.HorizontalTextAlignment = TextAlignment.Center;
            can_profile_SignUpOptions_labelBottomPart1.VerticalTextAlignment = TextAlignment.Center;

            can_profile_SignUpOptions_labelBottomPart2 = CreateLegalTextLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart2",
                "uit_profile_signupOptions_lblBottompert2",
                new Thickness(0, 2, 0, 0));
            can_profile_SignUpOptions_labelBottomPart2.HorizontalTextAlignment = TextAlignment.Center;
            can_profile_SignUpOptions_labelBottomPart2.VerticalTextAlignment = TextAlignment.Center;

            // Tapping this label calls GoToTermsAndConditions.
            can_webonboardingTandC = CreateLegalLinkLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart3",
                "uit_profile_signupOptions_lblBottompart3",
                new Thickness(0, 2, 0, 0),
                GoToTermsAndConditions);
            can_webonboardingTandC.HorizontalTextAlignment = TextAlignment.Center;
            can_webonboardingTandC.VerticalTextAlignment = TextAlignment.Center;

            var termsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 2,
                Children =
                {
                    can_profile_SignUpOptions_labelBottomPart1,
                    can_profile_SignUpOptions_labelBottomPart2,
                    can_webonboardingTandC
                }
            };
            // Row 1 of the inner grid. That grid declares no columns and so has a single implicit
            // one, which the column span still covers.
            Grid.SetRow(termsLayout, 1);
            Grid.SetColumn(termsLayout, 0);
            Grid.SetColumnSpan(termsLayout, 4);

            // Thickness(0, 0, 0, -2) gives each label on the second line a negative bottom margin
            // of 2, unlike the top margin of 2 used on the first line.
            can_profile_SignUpOptions_labelBottomPart6 = CreateLegalTextLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart6",
                "uit_profile_signupOptions_lblBottompart6",
                new Thickness(0, 0, 0, -2));

            // Tapping this label calls GoToPrivacyPolicy.
            can_webonboardingPP = CreateLegalLinkLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart5",
                "uit_profile_signupOptions_lblBottompart5",
                new Thickness(0, 0, 0, -2),
                GoToPrivacyPolicy);
            // Overrides the helper's layout so the privacy link aligns to the start of its slot,
            // while the terms link is centred.
            can_webonboardingPP.HorizontalOptions = LayoutOptions.Start;
            can_webonboardingPP.HorizontalTextAlignment = TextAlignment.Start;

            can_profile_SignUpOptions_labelBottomPart7 = CreateLegalTextLabel(
                "res_can_50_profile_SignUpOptions_labelBottomPart7",
                "uit_profile_signupOptions_lblBottompart7",
                new Thickness(0, 0, 0, -2));

            res_can_candidate_onboarding_bottompart = new StackLayout
            {
                StyleId = "res_can_candidate_onboarding_bottompart",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 2,
                Children =
                {
                    can_profile_SignUpOptions_labelBottomPart6,
                    can_webonboardingPP,
                    can_profile_SignUpOptions_labelBottomPart7
                }
            };
            Grid.SetRow(res_can_candidate_onboarding_bottompart, 2);
            Grid.SetColumn(res_can_candidate_onboarding_bottompart, 0);
            Grid.SetColumnSpan(res_can_candidate_onboarding_bottompart, 4);

            // Star weights 15/45/40 are relative, so they split the height exactly like
            // .15/.45/.40. Row 0 holds nothing and acts as top spacing above the two text lines.
            cand_profile_uploadPhoto_TC_grid_otherThan_De = new Grid
            {
                StyleId = "cand_profile_uploadPhoto_TC_grid_otherThan_De",
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(15) },
                    new RowDefinition { Height = Star(45) },
                    new RowDefinition { Height = Star(40) }
                },
                Children =
                {
                    termsLayout,
                    res_can_candidate_onboarding_bottompart
                }
            };
            // Spans all three columns of the child grid, so the text ignores that grid's 5% side
            // gutters.
            Grid.SetRow(cand_profile_uploadPhoto_TC_grid_otherThan_De, 0);
            Grid.SetColumnSpan(cand_profile_uploadPhoto_TC_grid_otherThan_De, 3);

            // Padded container for maingrid row 5. Its rows .15 and .05 split the height 3:1, and
            // its columns are 5%/90%/5%.
            cand_profile_uploadPhoto_childGrid = new Grid
            {
                StyleId = "cand_profile_uploadPhoto_childGrid",
                BackgroundColor = Color.White,
                HeightRequest = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(0.15) },
                    new RowDefinition { Height = Star(0.05) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(0.05) },
                    new ColumnDefinition { Width = Star(0.9) },
                    new ColumnDefinition { Width = Star(0.05) }
                },
                Children = { cand_profile_uploadPhoto_TC_grid_otherThan_De }
            };
            Grid.SetRow(cand_profile_uploadPhoto_childGrid, 5);
            return cand_profile_uploadPhoto_childGrid;
        }

        /// <summary>
        /// Button for maingrid row 6. Its caption is translated once at build time, and its
        /// background follows the 'verditer' resource.
        /// </summary>
        private View CreateSubmitButton()
        {
            cand_webonBoardPassword_btnGrid = new AndroidButton
            {
                StyleId = "uit_cand_profile_uploadPhoto_submitBtn",
                HeightRequest = 10,
                FontSize = 14,
                TextColor = Color.White,
                BorderRadius = 0,
                Text = GetTranslatedText("res_cand_profile_uploadPhoto_submitBtn"),
                FontAttributes = FontAttributes.Bold
            };
            cand_webonBoardPassword_btnGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            // Same handler as the confirm entry's Completed event, so a tap here and finishing
            // input in the confirm field take the same path.
            cand_webonBoardPassword_btnGrid.Clicked += ResetNewPassword;
            Grid.SetRow(cand_webonBoardPassword_btnGrid, 6);
            return cand_webonBoardPassword_btnGrid;
        }

        /// <summary>
        /// Shared 3x3 layout for one password block. Rows .4/.5/.1 hold the label, the entry and
        /// the underlines, which CreateFieldLabel, ConfigurePasswordEntry and CreateUnderline place
        /// in rows 0, 1 and 2 of the 86% middle column. Each call returns a new grid, so the two
        /// blocks never share one.
        /// </summary>
        private static Grid CreateFieldGrid(Color backgroundColor)
        {
            return new Grid
            {
                BackgroundColor = backgroundColor,
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(.4) },
                    new RowDefinition { Height = Star(.5) },
                    new RowDefinition { Height = Star(.1) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(0.07) },
                    new ColumnDefinition { Width = Star(0.86) },
                    new ColumnDefinition { Width = Star(0.07) }
                }
            };
        }

        /// <summary>
        /// Translated caption for row 0, column 1 of a field grid. VerticalOptions.End keeps it at
        /// the bottom of that .4 row, just above the entry.
        /// </summary>
        private static CustomLabel CreateFieldLabel(string textKey, string styleId)
        {
            var label = new CustomLabel
            {
                TextColor = Colors.BlackColor,
                FontFamily = DefaultFontFamily,
                FontSize = FontSizes.LabelFontsize,
                Text = GetTranslatedText(textKey),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = styleId
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 1);
            return label;
        }

        /// <summary>
        /// Configures an entry the caller has already created, so the caller keeps its typed
        /// MyEntryNoBorder reference in a field.
        /// </summary>
        private static void ConfigurePasswordEntry(MyEntryNoBorder entry, string bindingPath, string styleId)
        {
            Grid.SetRow(entry, 1);
            Grid.SetColumn(entry, 1);
            entry.WidthRequest = 300;
            entry.TextColor = Colors.BlackColor;
            entry.FontSize = FontSizes.EntryFontsizeMedium;
            // A path-only binding resolves against the page's BindingContext. Entry.Text binds
            // two-way by default, so typed text is written back to the named property, for example
            // NewPassword.
            entry.SetBinding(Entry.TextProperty, bindingPath);
            // Masks the typed characters.
            entry.IsPassword = true;
            entry.StyleId = styleId;
            entry.HorizontalOptions = LayoutOptions.StartAndExpand;
            entry.VerticalOptions = LayoutOptions.Center;
        }

        /// <summary>
        /// Builds a new behavior on each call with a minimum length of 6, a normal colour from the
        /// 'zircon' resource, an error colour, and two translated messages. Each entry gets its own
        /// instance, and that entry's underline and error label bind to it.
        /// </summary>
        private static global::Core.PasswordValidatorBehavior CreatePasswordValidator()
        {
            var validator = new global::Core.PasswordValidatorBehavior();
            validator.SetValue(global::Core.PasswordValidatorBehavior.MinLengthProperty, 6);
            // A one-time lookup, unlike the SetDynamicResource calls elsewhere. It needs
            // Application.Current to be set, throws if the 'zircon' key is absent, and the cast
            // throws if the entry is not a Color.
            validator.BoxViewColor1 = (Color)Application.Current.Resources["zircon"];
            validator.SetValue(global::Core.PasswordValidatorBehavior.BoxViewColor2Property, Colors.LabelColorErrorMessage);
            validator.ErrorMessageText1 = GetTranslatedText("res_cand_profile_invalidpwdlen");
            validator.ErrorMessageText2 = GetTranslatedText("res_cand_profile_invalidpwd");
            return validator;
        }

        private static BoxView CreateUnderline(string styleId)
        {
            var boxView = new BoxView
            {
                HeightRequest = 1,
                WidthRequest = 300,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                StyleId = styleId
            };
            Grid.SetRow(boxView, 2);
            Grid.SetColumn(boxView, 1);
            return boxView;
        }

        /// <summary>
        /// Error-coloured label placed by default in row 1, column 1 of the error grid. Callers
        /// that need another cell, such as the error message, reset the row afterwards.
        /// </summary>
        private static CustomLabel CreateErrorLabel(string styleId)
        {
            var label = new CustomLabel
            {
                StyleId = styleId,
                FontSize = FontSizes.LabelFontsize,
                FontFamily = DefaultFontFamily,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.LabelColorErrorMessage
            };
            Grid.SetRow(label, 1);
            Grid.SetColumn(label, 1);
            return label;
        }

        /// <summary>
        /// Plain translated text in Label2Fontsize, with its colour following the 'off-black'
        /// resource. Callers set alignment themselves.
        /// </summary>
        private static CustomLabel CreateLegalTextLabel(string textKey, string styleId, Thickness margin)
        {
            var label = new CustomLabel
            {
                Text = GetTranslatedText(textKey),
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = DefaultFontFamily,
                StyleId = styleId,
                Margin = margin
            };
            label.SetDynamicResource(Label.TextColorProperty, "off-black");
            return label;
        }

        /// <summary>
        /// Same text settings as CreateLegalTextLabel, but with a fixed highlight colour and a tap
        /// handler. Each call makes its own recognizer and subscribes the handler once, so every
        /// returned label is an independent link.
        /// </summary>
        private static CustomLabel CreateLegalLinkLabel(string textKey, string styleId, Thickness margin, EventHandler tapped)
        {
            var label = new CustomLabel
            {
                Text = GetTranslatedText(textKey),
                TextColor = Colors.SignUpOptionsBottomLabelHighLightColor,
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = DefaultFontFamily,
                StyleId = styleId,
                Margin = margin
            };
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += tapped;
            label.GestureRecognizers.Add(tapGesture);
            return label;
        }

        /// <summary>
        /// Shorthand for a proportional GridLength. Star sizes are shares of the sum of the star
        /// values in a grid, so Star(0.25) next to Star(0.75) gives the same 1:3 split as Star(25)
        /// next to Star(75).
        /// </summary>
        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// Runs the TranslateExtension markup extension from code, with the resource key as its
        /// Text. ProvideValue is given a null service provider, and the result is cast to string,
        /// which throws InvalidCastException if something other than a string or null comes back.
        /// The text is resolved once, so labels built with it keep that string rather than being
        /// bound to it.
        /// </summary>
        private static string GetTranslatedText(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
