/*
 * Drives the I-9 Section 2 document entry page. The user enters one document at a time: up to
 * three List A documents, or a List B document followed by a List C document. All of these live in
 * the shared Section2 view model. Construction starts a background load of the candidate's names
 * and issuing-authority picker lists, then syncs the receipt and TPS checkboxes, clears errors and
 * works out the List C SSN mask. Picker indexes, receipt checkboxes and no-expiration checkboxes
 * push their changes into Section2 through SetProperty callbacks, and each change revalidates the
 * affected document to set IsNextButtonEnabled. GoToNextStepAsync validates the current document
 * and then either advances CurrentDocNumber or opens the verify page; the back command clears the
 * current document and steps back.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using Rg.Plugins.Popup.Extensions;

#endregion

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    /// <summary>
    /// I9 Section 2 document entry page view model.
    /// </summary>
    public class I9Section2DocumentEntryPageViewModel : I9BasePageViewModel, II9Section2DocumentEntryPageViewModel
    {
        /// <summary>
        /// Used only by SetEmployeeInfoAsync to load the candidate names shown on the popup and
        /// verify pages.
        /// </summary>
        private readonly IProfileService _profileService;
        private I9Section2FullFieldsEnum _currentlyFocusedField;
        /// <summary>
        /// One-based step number. GetCurrentDoc maps 1, 2 or 3 to a document. When
        /// ClearEnteredValues brings it down to 0, control passes to the base back command.
        /// </summary>
        private int _currentDocNumber = 1;
        private IList<string> _listADoc1IssuingAuthOptions = new List<string>();
        /// <summary>
        /// A selected index of -1 means nothing is picked. The UpdateList...IssuingAuth methods
        /// turn -1, or any index past the end of the options list, into the placeholder authority
        /// value.
        /// </summary>
        private int _listADoc1IssuingAuthSelectedIndex = -1;
        private IList<string> _listADoc2IssuingAuthOptions = new List<string>();
        private int _listADoc2IssuingAuthSelectedIndex = -1;
        private IList<string> _listADoc3IssuingAuthOptions = new List<string>();
        private int _listADoc3IssuingAuthSelectedIndex = -1;
        private IList<string> _listBDocIssuingAuthority = new List<string>();
        private int _listBDocIssuingAuthSelectedIndex = -1;
        private IList<string> _listCDocIssuingAuthOptions = new List<string>();
        private int _listCDocIssuingAuthSelectedIndex = -1;
        /// <summary>
        /// Set while the expanded-form popup is being pushed, so repeated taps during the push are
        /// ignored.
        /// </summary>
        private bool _isExpandBusy;
        private bool _isNextButtonEnabled;
        /// <summary>
        /// These converters map a document type enum to whether that type is a receipt. They decide
        /// both what the receipt checkbox shows and whether a receipt toggle is still pending.
        /// </summary>
        private readonly ListADocIsReceiptConverter _listADocIsReceiptConverter = new ListADocIsReceiptConverter();
        private readonly ListBDocIsReceiptConverter _listBDocIsReceiptConverter = new ListBDocIsReceiptConverter();
        private readonly ListCDocIsReceiptConverter _listCDocIsReceiptConverter = new ListCDocIsReceiptConverter();
        private bool _isPageValid;
        private string _firstName;
        /// <summary>
        /// Section 1 submission details, fetched by SsnMatchesSection1Async only while this is null
        /// and then reused for later SSN checks.
        /// </summary>
        private I9EFormResponse _i9Details;
        private bool _listADoc1HasNoExpirationDate;
        private bool _listADoc1TpsCheckboxIsChecked;
        private bool _listADoc2HasNoExpirationDate;
        private bool _listADoc2TpsCheckboxIsChecked;
        private bool _listADoc3HasNoExpirationDate;
        private bool _listADoc3TpsCheckboxIsChecked;
        /// <summary>
        /// Only one receipt flag exists for List A. It follows the shared ListADocType rather than
        /// any single List A document.
        /// </summary>
        private bool _listADocIsReceipt;
        private bool _listBDocHasNoExpirationDate;
        private bool _listBDocIsReceipt;
        private string _listBDocSelectedIssuingAuth;
        private bool _listBDocTpsCheckboxIsChecked;
        private bool _listCDocHasNoExpirationDate;
        private bool _listCDocIsReceipt;
        /// <summary>
        /// True when the List C type is an unrestricted Social Security card or its receipt.
        /// ValidateFieldAsync then reformats the List C document number into dashed form.
        /// </summary>
        private bool _listCDocNumHasSsnMask;
        private string _listCDocSelectedIssuingAuth;
        private bool _listCDocTpsCheckboxIsChecked;
        private string _middleInitial;
        private string _lastName;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DraveRel.UI.Profile.ViewModels.I9.Pages.I9Section2DocumentEntryPageViewModel" /> class.
        /// </summary>
        /// <param name="navigation">Navigation.</param>
        /// <param name="loadingPageService">Loading page service.</param>
        /// <param name="flyoutPageService">Flyout page service.</param>
        /// <param name="supportController"></param>
        /// <param name="profileService">Candidate profile service.</param>
        /// <param name="i9Controller">I9 controller.</param>
        /// <param name="section2">I9 Section 2 view model.</param>
        public I9Section2DocumentEntryPageViewModel(
            INavigation navigation,
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            IProfileService profileService,
            II9Controller i9Controller,
            II9Section2ViewModel section2
        ) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
        {
            // Both dependencies are required, so a null argument fails before any loading is
            // started.
            _profileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            Section2 = section2 ?? throw new ArgumentNullException(nameof(section2));

            // The background task is not awaited, so the synchronous steps below run immediately
            // against whatever Section2 already holds; names and picker options arrive later.
            // Names are loaded before options. Inside SetIssuingAuthOptionsAsync, the options
            // lists are assigned before the stored authority codes are mapped back to picker
            // indexes.
            Task.Run(async () =>
            {

                await SetEmployeeInfoAsync();
                await SetIssuingAuthOptionsAsync();
            });

            // Mirrors the List A documents' stored TPS extension status into the checkboxes, so
            // earlier answers show again.
            UpdateTpsCheckboxes();

            // Assigning the receipt properties may run their change callbacks. Those callbacks
            // return at their first guard, because the checkbox then already matches the converter
            // result for the current type.
            UpdateReceiptCheckboxes();

            // Starts the page without error messages on any of the five documents.
            ResetDocErrors();

            // Document types that only take a number have no issuing authority to pick. Their
            // number fields are therefore enabled here instead of after a picker choice.
            enableDocOnlyDocNumbers();

            SetListCSsnMask();
        }

        /// <summary>
        /// Called at construction and again after every List C receipt toggle, because the toggle
        /// can change ListCDocType to or from an SSN card type.
        /// </summary>
        private void SetListCSsnMask()
        {
            _listCDocNumHasSsnMask = Section2.ListCDocType == ListCDocTypeEnum.ReceiptUnrestrictedSSCard ||
                      Section2.ListCDocType == ListCDocTypeEnum.UnrestrictedSSCard;
        }

        /// <summary>
        /// Enables the number field on every List A, List B or List C document whose title or type
        /// only needs a number. The other documents stay as they are until a picker choice enables
        /// them.
        /// </summary>
        private void enableDocOnlyDocNumbers()
        {
            if (Section2.ListADoc1.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
                Section2.ListADoc1.DocNumberIsEnabled = true;

            if (Section2.ListADoc2.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
                Section2.ListADoc2.DocNumberIsEnabled = true;

            if (Section2.ListADoc3.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
                Section2.ListADoc3.DocNumberIsEnabled = true;

            if (Section2.ListBDocType == ListBDocTypeEnum.DocNumberOnly)
                Section2.ListBDoc.DocNumberIsEnabled = true;

            if (Section2.ListCDocType == ListCDocTypeEnum.DocNumberOnly)
                Section2.ListCDoc.DocNumberIsEnabled = true;
        }

        /// <summary>
        /// Command fired after hitting the expand form button.
        /// </summary>
        public ICommand ShowExpandedFormCommand
        {
            get
            {
                // A new Command is built on every read of this property. The busy flag in
                // ShowExpandedFormAsync, not the command itself, is what prevents overlapping
                // popup pushes.
                return new Command(async () =>
                {
                    await ShowExpandedFormAsync();
                });
            }
        }

        /// <summary>
        /// Checkbox holder for List A Document 1 receipt.
        /// </summary>
        public bool ListADocIsReceipt
        {
            get => _listADocIsReceipt;
            // A change is handed to UpdateListADocReceiptTypeAsync, which toggles ListADocType in
            // Section2, reloads document 1's issuing authorities and revalidates.
            set => SetProperty(ref _listADocIsReceipt, value, async () => await UpdateListADocReceiptTypeAsync());
        }

        /// <summary>
        /// Checkbox holder for List B document receipt.
        /// </summary>
        public bool ListBDocIsReceipt
        {
            get => _listBDocIsReceipt;
            // A change is handed to UpdateListBDocReceiptTypeAsync, which toggles the List B type
            // and reloads its authorities and expiration rules.
            set => SetProperty(ref _listBDocIsReceipt, value, async () => await UpdateListBDocReceiptTypeAsync());
        }

        /// <summary>
        /// Checkbox holder for List C document receipt.
        /// </summary>
        public bool ListCDocIsReceipt
        {
            get => _listCDocIsReceipt;
            // A change is handed to UpdateListCDocReceiptTypeAsync, which also recomputes the SSN
            // mask after the toggle.
            set => SetProperty(ref _listCDocIsReceipt, value, async () => await UpdateListCDocReceiptTypeAsync());
        }

        /// <summary>
        /// Checkbox holder for List A document 1 TPS.
        /// </summary>
        public bool ListADoc1TpsCheckboxIsChecked
        {
            get => _listADoc1TpsCheckboxIsChecked;
            // The TPS setters have no change callback, so a checkbox change is stored only on this
            // view model and is not pushed into Section2 here.
            set => SetProperty(ref _listADoc1TpsCheckboxIsChecked, value);
        }

        /// <summary>
        /// Checkbox holder for List A document 2 TPS.
        /// </summary>
        public bool ListADoc2TpsCheckboxIsChecked
        {
            get => _listADoc2TpsCheckboxIsChecked;
            set => SetProperty(ref _listADoc2TpsCheckboxIsChecked, value);
        }

        /// <summary>
        /// Checkbox holder for List A document 3 TPS.
        /// </summary>
        public bool ListADoc3TpsCheckboxIsChecked
        {
            get => _listADoc3TpsCheckboxIsChecked;
            set => SetProperty(ref _listADoc3TpsCheckboxIsChecked, value);
        }

        /// <summary>
        /// Checkbox holder for List B document TPS.
        /// </summary>
        public bool ListBDocTpsCheckboxIsChecked
        {
            get => _listBDocTpsCheckboxIsChecked;
            // UpdateTpsCheckboxes only covers the List A documents, so the List B and List C TPS
            // flags are never set from Section2 in this class and start as false.
            set => SetProperty(ref _listBDocTpsCheckboxIsChecked, value);
        }

        /// <summary>
        /// Checkbox holder for List C document TPS.
        /// </summary>
        public bool ListCDocTpsCheckboxIsChecked
        {
            get => _listCDocTpsCheckboxIsChecked;
            set => SetProperty(ref _listCDocTpsCheckboxIsChecked, value);
        }

        /// <summary>
        /// Checkbox holder for List A document 1 expiration date.
        /// </summary>
        public bool ListADoc1HasNoExpirationDate
        {
            get => _listADoc1HasNoExpirationDate;
            // Checking or unchecking N/A resets document 1's expiration date, records the flag in
            // Section2 and revalidates document 1 to set the Next button.
            set => SetProperty(ref _listADoc1HasNoExpirationDate, value, UpdateListADoc1HasExpirationDate);
        }

        /// <summary>
        /// Checkbox holder for List A document 2 expiration date.
        /// </summary>
        public bool ListADoc2HasNoExpirationDate
        {
            get => _listADoc2HasNoExpirationDate;
            set => SetProperty(ref _listADoc2HasNoExpirationDate, value, UpdateListADoc2HasExpirationDate);
        }

        /// <summary>
        /// Checkbox holder for List A document 3 expiration date.
        /// </summary>
        public bool ListADoc3HasNoExpirationDate
        {
            get => _listADoc3HasNoExpirationDate;
            set => SetProperty(ref _listADoc3HasNoExpirationDate, value, UpdateListADoc3HasExpirationDate);
        }

        /// <summary>
        /// Checkbox holder for List B document expiration date.
        /// </summary>
        public bool ListBDocHasNoExpirationDate
        {
            get => _listBDocHasNoExpirationDate;
            // Same N/A handling for the List B document, through UpdateListBHasExpirationDate.
            set => SetProperty(ref _listBDocHasNoExpirationDate, value, UpdateListBHasExpirationDate);
        }

        /// <summary>
        /// Checkbox holder for List C document expiration date.
        /// </summary>
        public bool ListCDocHasNoExpirationDate
        {
            get => _listCDocHasNoExpirationDate;
            set => SetProperty(ref _listCDocHasNoExpirationDate, value, UpdateListCHasExpirationDate);
        }

        /// <summary>
        /// I9 Section 2 view model.
        /// </summary>
        public II9Section2ViewModel Section2 { get; }

        /// <summary>
        /// Update which document doc entry fields should be displayed.
        /// </summary>
        public int CurrentDocNumber
        {
            get => _currentDocNumber;
            // Changing the step switches which document's fields the page shows. GoToNextStepAsync
            // increments it and ClearEnteredValues decrements it.
            set => SetProperty(ref _currentDocNumber, value);
        }

        /// <summary>
        /// Next button is enabled if all displayed fields are valid.
        /// </summary>
        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            // Holds the result of whichever validation ran last, so it reflects the document
            // touched most recently rather than every document on the page.
            set => SetProperty(ref _isNextButtonEnabled, value);
        }

        /// <summary>
        /// Triggers document 1 issuing authority validation check.
        /// </summary>
        public int ListADoc1IssuingAuthSelectedIndex
        {
            get => _listADoc1IssuingAuthSelectedIndex;
            // A new picker index is mapped back to an authority code by
            // UpdateListADoc1IssuingAuth, which also installs the matching document number rules.
            set => SetProperty(ref _listADoc1IssuingAuthSelectedIndex, value, UpdateListADoc1IssuingAuth);
        }

        /// <summary>
        /// Triggers document 2 issuing authority validation check.
        /// </summary>
        public int ListADoc2IssuingAuthSelectedIndex
        {
            get => _listADoc2IssuingAuthSelectedIndex;
            set => SetProperty(ref _listADoc2IssuingAuthSelectedIndex, value, UpdateListADoc2IssuingAuth);
        }

        /// <summary>
        /// Triggers document 3 issuing authority validation check.
        /// </summary>
        public int ListADoc3IssuingAuthSelectedIndex
        {
            get => _listADoc3IssuingAuthSelectedIndex;
            set => SetProperty(ref _listADoc3IssuingAuthSelectedIndex, value, UpdateListADoc3IssuingAuth);
        }

        /// <summary>
        /// Triggers document B issuing authority validation check.
        /// </summary>
        public int ListBDocIssuingAuthSelectedIndex
        {
            get => _listBDocIssuingAuthSelectedIndex;
            // Handled by UpdateListBDocIssuingAuth, which maps the picked text to a List B
            // authority code and installs its number format.
            set => SetProperty(ref _listBDocIssuingAuthSelectedIndex, value, UpdateListBDocIssuingAuth);
        }

        /// <summary>
        /// Triggers document C issuing authority validation check.
        /// </summary>
        public int ListCDocIssuingAuthSelectedIndex
        {
            get => _listCDocIssuingAuthSelectedIndex;
            set => SetProperty(ref _listCDocIssuingAuthSelectedIndex, value, UpdateListCDocIssuingAuth);
        }

        /// <summary>
        /// Command fired when field focus change occurs.
        /// </summary>
        public ICommand FieldFocusedCommand =>
            new Command<I9Section2FullFieldsEnum>(FocusSelectedField);

        /// <summary>
        /// Command fired when field focus change occurs.
        /// </summary>
        public ICommand ValidateFieldCommand
        {
            get
            {
                // Each invocation runs ValidateFieldAsync for the given field. That call validates
                // the field and its document and recomputes IsNextButtonEnabled.
                return new Command<I9Section2FullFieldsEnum>(async @field =>
                   {
                       await ValidateFieldAsync(@field);
                   });
            }
        }

        /// <summary>
        /// Current field focused by the user.
        /// </summary>
        public I9Section2FullFieldsEnum CurrentlyFocusedField
        {
            get => _currentlyFocusedField;
            set => SetProperty(ref _currentlyFocusedField, value);
        }

        /// <summary>
        /// List of List A Document 1 Issuing Authorities for the picker.
        /// </summary>
        public IList<string> ListADoc1IssuingAuthOptions
        {
            get => _listADoc1IssuingAuthOptions;
            // Filled by SetListAIssuingAuthOptions from the text of each available authority, in
            // the same order. The selected indexes refer to positions in these lists.
            private set => SetProperty(ref _listADoc1IssuingAuthOptions, value);
        }

        /// <summary>
        /// List of List A Document 2 Issuing Authorities for the picker.
        /// </summary>
        public IList<string> ListADoc2IssuingAuthOptions
        {
            get => _listADoc2IssuingAuthOptions;
            private set => SetProperty(ref _listADoc2IssuingAuthOptions, value);
        }

        /// <summary>
        /// List of List A Document 3 Issuing Authorities for the picker.
        /// </summary>
        public IList<string> ListADoc3IssuingAuthOptions
        {
            get => _listADoc3IssuingAuthOptions;
            private set => SetProperty(ref _listADoc3IssuingAuthOptions, value);
        }

        /// <summary>
        /// List of List B Document Issuing Authorities for the picker.
        /// </summary>
        public IList<string> ListBDocIssuingAuthOptions
        {
            get => _listBDocIssuingAuthority;
            // Unlike the List A option lists, the List B and List C option setters are public.
            set => SetProperty(ref _listBDocIssuingAuthority, value);
        }

        /// <summary>
        /// List of List C Document Issuing Authorities for the picker.
        /// </summary>
        public IList<string> ListCDocIssuingAuthOptions
        {
            get => _listCDocIssuingAuthOptions;
            set => SetProperty(ref _listCDocIssuingAuthOptions, value);
        }

        /// <summary>
        /// List B doc selected issuing authority.
        /// </summary>
        public string ListBDocSelectedIssuingAuth
        {
            get => _listBDocSelectedIssuingAuth;
            // Neither selected-authority string property is read or written anywhere else in this
            // class; the picker indexes carry the selection.
            set => SetProperty(ref _listBDocSelectedIssuingAuth, value);
        }

        /// <summary>
        /// List C doc selected issuing authority.
        /// </summary>
        public string ListCDocSelectedIssuingAuth
        {
            get => _listCDocSelectedIssuingAuth;
            set => SetProperty(ref _listCDocSelectedIssuingAuth, value);
        }

        /// <summary>
        /// Command fired when the next step button is pressed.
        /// </summary>
        public ICommand NextStepCommand => new Command(async () => await GoToNextStepAsync());

        /// <summary>
        /// Check if the page is valid and will enable the next step button.
        /// </summary>
        public bool IsPageValid
        {
            get => _isPageValid;
            // Never set in this class. The Next button state is carried by IsNextButtonEnabled
            // instead.
            set => SetProperty(ref _isPageValid, value);
        }

        /// <summary>
        /// Candidate last name.
        /// </summary>
        public string LastName
        {
            get => _lastName;
            // The name properties are filled by SetEmployeeInfoAsync and passed to both the
            // expanded popup and the verify page.
            set => SetProperty(ref _lastName, value);
        }

        /// <summary>
        /// Candidate middle initial.
        /// </summary>
        public string MiddleInitial
        {
            get => _middleInitial;
            set => SetProperty(ref _middleInitial, value);
        }

        /// <summary>
        /// Candidate first name.
        /// </summary>
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        /// <summary>
        /// Command fired when the back button is pressed.
        /// </summary>
        public ICommand BackButtonCommand => new Command(ClearEnteredValues);

        /// <summary>
        /// Returns at once while a push is in progress. The flag is cleared only after
        /// PushPopupAsync completes.
        /// </summary>
        private async Task ShowExpandedFormAsync()
        {
            if (_isExpandBusy)
                return;

            _isExpandBusy = true;

            // The popup receives this page's own Section2 instance together with the loaded names.
            await Navigation.PushPopupAsync(new I9Section2PopupPage(Section2, FirstName, LastName, MiddleInitial));

            _isExpandBusy = false;
        }

        /// <summary>
        /// Clears the expiration date first, so a date or error entered before N/A was checked does
        /// not remain. Then records the flag in Section2 and revalidates document 1 alone to set
        /// Next. It is also called directly after a List A receipt toggle, where the flag may not
        /// have changed.
        /// </summary>
        private void UpdateListADoc1HasExpirationDate()
        {
            // Reset field if N/A is checked.
            Section2.ListADoc1.ExpirationDate.ClearErrorsAndReset();

            Section2.SetListADoc1HasExpirationDate(ListADoc1HasNoExpirationDate);

            IsNextButtonEnabled = Section2.ListADoc1.Validate(false);
        }

        /// <summary>
        /// Same reset, record and revalidate sequence as for document 1, applied to List A document
        /// 2.
        /// </summary>
        private void UpdateListADoc2HasExpirationDate()
        {
            // Reset field if N/A is checked.
            Section2.ListADoc2.ExpirationDate.ClearErrorsAndReset();

            Section2.SetListADoc2HasExpirationDate(ListADoc2HasNoExpirationDate);

            IsNextButtonEnabled = Section2.ListADoc2.Validate(false);
        }

        /// <summary>
        /// Same sequence applied to List A document 3.
        /// </summary>
        private void UpdateListADoc3HasExpirationDate()
        {
            // Reset field if N/A is checked.
            Section2.ListADoc3.ExpirationDate.ClearErrorsAndReset();

            Section2.SetListADoc3HasExpirationDate(ListADoc3HasNoExpirationDate);

            IsNextButtonEnabled = Section2.ListADoc3.Validate(false);
        }

        /// <summary>
        /// During a receipt toggle, UpdateListBDocReceiptTypeAsync installs the new expiration
        /// rules before calling this, so the reset and validation here use those rules.
        /// </summary>
        private void UpdateListBHasExpirationDate()
        {
            // Reset field if N/A is checked.
            Section2.ListBDoc.ExpirationDate.ClearErrorsAndReset();

            Section2.SetListBDocHasExpirationDate(ListBDocHasNoExpirationDate);

            IsNextButtonEnabled = Section2.ListBDoc.Validate(false);
        }

        /// <summary>
        /// Same sequence for the List C document. After a List C receipt toggle it runs after the
        /// new expiration rules are installed.
        /// </summary>
        private void UpdateListCHasExpirationDate()
        {
            // Reset field if N/A is checked.
            Section2.ListCDoc.ExpirationDate.ClearErrorsAndReset();

            Section2.SetListCDocHasExpirationDate(ListCDocHasNoExpirationDate);

            IsNextButtonEnabled = Section2.ListCDoc.Validate(false);
        }

        /// <summary>
        /// Each receipt checkbox is derived from the current document type in Section2 through its
        /// converter.
        /// </summary>
        private void UpdateReceiptCheckboxes()
        {
            UpdateListADocReceiptCheckbox();

            UpdateListBDocReceiptCheckbox();

            UpdateListCDocReceiptCheckbox();
        }

        private void UpdateListCDocReceiptCheckbox()
        {
            ListCDocIsReceipt = _listCDocIsReceiptConverter.Convert(Section2.ListCDocType);
        }

        private void UpdateListBDocReceiptCheckbox()
        {
            ListBDocIsReceipt = _listBDocIsReceiptConverter.Convert(Section2.ListBDocType);
        }

        private void UpdateListADocReceiptCheckbox()
        {
            ListADocIsReceipt = _listADocIsReceiptConverter.Convert(Section2.ListADocType);
        }

        /// <summary>
        /// Keeps the List A receipt checkbox and ListADocType in step. It returns early when they
        /// already agree, which also makes the nested call caused by resyncing the checkbox
        /// harmless. On a successful toggle it shows the loading page, fetches the authorities for
        /// the new type, resets document 1's expiration and authority, and revalidates. Any
        /// exception goes to HandleSubmissionErrorAsync.
        /// </summary>
        private async Task UpdateListADocReceiptTypeAsync()
        {
            try
            {
                // Block the function from updating if the ListA receipt converter already has that value
                if (_listADocIsReceiptConverter.Convert(Section2.ListADocType) == ListADocIsReceipt)
                    return;

                // Block the function from updating if the ListADocRecieptToggle fails
                if (!await Section2.ToggleListADocReceiptAsync())
                {
                    // Reset the UI checkbox so it stays correctly synced.
                    UpdateListADocReceiptCheckbox();
                    // A failed toggle only resyncs the checkbox; the loading page has not been
                    // shown yet, so nothing needs hiding.
                    return;
                }

                // Reset the UI checkbox so it stays correctly synced.
                UpdateListADocReceiptCheckbox();

                // Update the list of issuing authorities.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                // The List A authorities are requested for the new document type and, when set,
                // the work-until date as text. The reply replaces only document 1's available
                // authorities.
                var apiData = await I9Controller.GetI9ListADocDataAsync(Section2.ListADocType, Section2.WorkUntilDate?.ToString());
                // Only Section2's list is replaced here. ListADoc1IssuingAuthOptions keeps the
                // texts loaded at construction, and UpdateListADoc1IssuingAuth matches the picked
                // text against this new list.
                Section2.ListADoc1.AvailableIssuingAuthorities = apiData.ListAIssuingAuthorities;

                // Reset all fields related to the document.
                ListADoc1HasNoExpirationDate = false;
                // Called explicitly because assigning false above only leads to the callback when
                // the flag actually changes. The reset must run even when N/A was already
                // unchecked.
                UpdateListADoc1HasExpirationDate();
                // Re-resolves the current picker text against the new authorities. A text the new
                // list does not offer becomes the placeholder value.
                UpdateListADoc1IssuingAuth();
                // Uses Validate(true), unlike the field-level checks. When document 2 only takes a
                // number it is validated as well, and a failure in either document disables Next.
                var pageIsInvalid = !Section2.ListADoc1.Validate(true);

                if (Section2.ListADoc2.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
                {
                    var listADoc2IsValid = Section2.ListADoc2.Validate(true);
                    pageIsInvalid = pageIsInvalid || !listADoc2IsValid;
                }
                IsNextButtonEnabled = !pageIsInvalid;

                await LoadingPageService.HideLoadingPageAsync();
            }
            catch (Exception ex)
            {
                await HandleSubmissionErrorAsync(ex);
            }
        }

        /// <summary>
        /// Unlike List A, the checkbox is resynced before the toggle result is checked, so both
        /// success and failure leave it matching ListBDocType. A failed toggle skips the API
        /// reload.
        /// </summary>
        private async Task UpdateListBDocReceiptTypeAsync()
        {
            try
            {
                if (_listBDocIsReceiptConverter.Convert(Section2.ListBDocType) == ListBDocIsReceipt)
                    return;

                var toggled = await Section2.ToggleListBDocReceiptAsync();

                UpdateListBDocReceiptCheckbox();

                if (!toggled)
                    return;

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                var apiData = await I9Controller.GetI9ListBDocDataAsync(Section2.ListBDocType);
                Section2.ListBDoc.AvailableIssuingAuthorities = apiData.ListBIssuingAuthorities;

                ListBDocHasNoExpirationDate = false;
                // Expiration rules come from the API reply for the new type. They are installed
                // before the N/A reset and validation that follow, so those steps use the new
                // rules.
                Section2.ListBDoc.SetExpirationDateValidations(apiData, Section2.ListBDocType);
                UpdateListBHasExpirationDate();

                // A document already marked as having an optional expiration date keeps that mark;
                // otherwise the API's no-expiration flag decides.
                if (!Section2.ListBDoc.HasOptionalExpirationDate)
                    Section2.ListBDoc.HasOptionalExpirationDate = apiData.ListBNoExpirationDate;

                UpdateListBDocIssuingAuth();

                // The whole List B document is validated with Validate(true) to decide the Next
                // button after the type change.
                IsNextButtonEnabled = Section2.ListBDoc.Validate(true);

                await LoadingPageService.HideLoadingPageAsync();
            }
            catch (Exception ex)
            {
                await HandleSubmissionErrorAsync(ex);
            }
        }

        /// <summary>
        /// Same flow as List B. In addition, the SSN mask is recomputed right after the toggle,
        /// because ListCDocType may now be, or no longer be, a card or card receipt.
        /// </summary>
        private async Task UpdateListCDocReceiptTypeAsync()
        {
            try
            {
                if (_listCDocIsReceiptConverter.Convert(Section2.ListCDocType) == ListCDocIsReceipt)
                    return;

                var toggled = await Section2.ToggleListCDocReceiptAsync();

                UpdateListCDocReceiptCheckbox();
                SetListCSsnMask();

                if (!toggled)
                    return;

                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                // List C authorities are requested by type only, without the work-until date used
                // for List A.
                var apiData = await I9Controller.GetI9ListCDocDataAsync(Section2.ListCDocType);
                Section2.ListCDoc.AvailableIssuingAuthorities = apiData.ListCIssuingAuthorities;

                ListCDocHasNoExpirationDate = false;
                Section2.ListCDoc.SetExpirationDateValidations(apiData, Section2.ListCDocType);
                UpdateListCHasExpirationDate();

                if (!Section2.ListCDoc.HasOptionalExpirationDate)
                    Section2.ListCDoc.HasOptionalExpirationDate = apiData.ListCNoExpirationDate;

                UpdateListCDocIssuingAuth();

                IsNextButtonEnabled = Section2.ListCDoc.Validate(true);

                await LoadingPageService.HideLoadingPageAsync();
            }
            catch (Exception ex)
            {
                await HandleSubmissionErrorAsync(ex);
            }
        }

        /// <summary>
        /// Each List A checkbox is checked only when that document's TPS extension status equals
        /// Yes; any other value leaves it unchecked.
        /// </summary>
        private void UpdateTpsCheckboxes()
        {
            ListADoc1TpsCheckboxIsChecked = Section2.ListADoc1.TpsExtensionStatus.Value == TpsExtensionStatusEnum.Yes;
            ListADoc2TpsCheckboxIsChecked = Section2.ListADoc2.TpsExtensionStatus.Value == TpsExtensionStatusEnum.Yes;
            ListADoc3TpsCheckboxIsChecked = Section2.ListADoc3.TpsExtensionStatus.Value == TpsExtensionStatusEnum.Yes;
        }

        /// <summary>
        /// Turns the picked display text into an authority code for document 1 and installs that
        /// authority's number format and error message. The number field is enabled and an existing
        /// number is rechecked against the new format. When document 2 only takes a number, the
        /// same pick also drives document 2's number rules.
        /// </summary>
        private void UpdateListADoc1IssuingAuth()
        {
            // Reset the authority if invalid index.
            if (ListADoc1IssuingAuthSelectedIndex < 0 ||
                ListADoc1IssuingAuthSelectedIndex >= ListADoc1IssuingAuthOptions.Count)
            {
                // Index -1 (nothing picked) or an index past the end, for example 3 with three
                // options, stores the placeholder text as the authority value. The number rules
                // and enabled state are left untouched.
                Section2.ListADoc1.IssuingAuthority.Value = "-- Select Issuing Authority --";
                return;
            }

            // Get selected issuing auth from the list of available submitted.
            var selectedItem = ListADoc1IssuingAuthOptions[ListADoc1IssuingAuthSelectedIndex];
            var availablePickerOptions = Section2.ListADoc1.AvailableIssuingAuthorities;
            // The options hold display text, so the text is matched back to an authority to get
            // its code. If several authorities share a text, the first match wins.
            var issuingAuth = availablePickerOptions.FirstOrDefault(x => x.Text == selectedItem);

            // Set the actual issuing auth value and try to validate.
            Section2.ListADoc1.IssuingAuthority.Value = issuingAuth?.Code ?? "-- Select Issuing Authority --";

            // Set doc number regex validation.
            Section2.ListADoc1.SetDocNumberValidationRules(
                issuingAuth?.RegexFormat,
                issuingAuth?.ErrorMessage,
                Section2.ListADoc1.Title.Value,
                Section2.ListADocType
            );

            // The number field is enabled even when no authority matched. In that case the rules
            // above received a null format and a null message.
            Section2.ListADoc1.DocNumberIsEnabled = true;

            // If the doc number has a value and the issuing auth is valid then try to validate the doc number.
            if (Section2.ListADoc1.IssuingAuthority.Value != null &&
                Section2.ListADoc1.IssuingAuthority.Value != "-- Select Issuing Authority --" &&
                Section2.ListADoc1.DocNumber.Value != null)
            {
                // The number is revalidated only when a real authority code is stored and a number
                // exists. This checks an already typed number against the new format without
                // flagging an empty field.
                Section2.ListADoc1.DocNumber.Validate();
            }

            // only doc number required -> update second List A doc metadata accordingly
            if (Section2.ListADoc2.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
            {
                // In this case document 2 has no picker of its own. The text chosen for document 1
                // is looked up in document 2's authorities, and that authority's format is applied
                // to document 2's number.
                issuingAuth = Section2.ListADoc2.AvailableIssuingAuthorities.FirstOrDefault(x => x.Text == selectedItem);

                Section2.ListADoc2.SetDocNumberValidationRules(
                    issuingAuth?.RegexFormat,
                    issuingAuth?.ErrorMessage,
                    Section2.ListADoc2.Title.Value,
                    Section2.ListADocType
                );
                Section2.ListADoc2.DocNumberIsEnabled = true;

                if (Section2.ListADoc2.DocNumber.Value != null)
                    Section2.ListADoc2.DocNumber.Validate();
            }
        }

        /// <summary>
        /// Same steps as document 1, without the follow-up for a number-only document.
        /// </summary>
        private void UpdateListADoc2IssuingAuth()
        {
            // Reset the authority if invalid index.
            if (ListADoc2IssuingAuthSelectedIndex < 0 ||
                ListADoc2IssuingAuthSelectedIndex >= ListADoc2IssuingAuthOptions.Count)
            {
                Section2.ListADoc2.IssuingAuthority.Value = "-- Select Issuing Authority --";
                return;
            }

            // Get selected issuing auth from the list of available submitted.
            var selectedItem = ListADoc2IssuingAuthOptions[ListADoc2IssuingAuthSelectedIndex];
            var availablePickerOptions = Section2.ListADoc2.AvailableIssuingAuthorities;
            var issuingAuth = availablePickerOptions.FirstOrDefault(x => x.Text == selectedItem);

            // Set the actual issuing auth value and try to validate.
            Section2.ListADoc2.IssuingAuthority.Value = issuingAuth?.Code ?? "-- Select Issuing Authority --";

            Section2.ListADoc2.SetDocNumberValidationRules(
                issuingAuth?.RegexFormat,
                issuingAuth?.ErrorMessage,
                Section2.ListADoc2.Title.Value,
                Section2.ListADocType
            );

            Section2.ListADoc2.DocNumberIsEnabled = true;

            if (Section2.ListADoc2.IssuingAuthority.Value != null &&
                Section2.ListADoc2.IssuingAuthority.Value != "-- Select Issuing Authority --" &&
                Section2.ListADoc2.DocNumber.Value != null)
            {
                Section2.ListADoc2.DocNumber.Validate();
            }
        }

        /// <summary>
        /// Same steps again for List A document 3.
        /// </summary>
        private void UpdateListADoc3IssuingAuth()
        {
            // Reset the authority if invalid index.
            if (ListADoc3IssuingAuthSelectedIndex < 0 ||
                ListADoc3IssuingAuthSelectedIndex >= ListADoc3IssuingAuthOptions.Count)
            {
                Section2.ListADoc3.IssuingAuthority.Value = "-- Select Issuing Authority --";
                return;
            }

            // Get selected issuing auth from the list of available submitted.
            var selectedItem = ListADoc3IssuingAuthOptions[ListADoc3IssuingAuthSelectedIndex];
            var availablePickerOptions = Section2.ListADoc3.AvailableIssuingAuthorities;
            var issuingAuth = availablePickerOptions.FirstOrDefault(x => x.Text == selectedItem);

            // Set the actual issuing auth value and try to validate.
            Section2.ListADoc3.IssuingAuthority.Value = issuingAuth?.Code ?? "-- Select Issuing Authority --";

            Section2.ListADoc3.SetDocNumberValidationRules(
                issuingAuth?.RegexFormat,
                issuingAuth?.ErrorMessage,
                Section2.ListADoc3.Title.Value,
                Section2.ListADocType
            );

            Section2.ListADoc3.DocNumberIsEnabled = true;

            if (Section2.ListADoc3.IssuingAuthority.Value != null &&
                Section2.ListADoc3.IssuingAuthority.Value != "-- Select Issuing Authority --" &&
                Section2.ListADoc3.DocNumber.Value != null)
            {
                Section2.ListADoc3.DocNumber.Validate();
            }
        }

        /// <summary>
        /// List B number rules take only the format and message, without a title or document type.
        /// </summary>
        private void UpdateListBDocIssuingAuth()
        {
            // Reset the authority if invalid index.
            if (ListBDocIssuingAuthSelectedIndex < 0 ||
                ListBDocIssuingAuthSelectedIndex >= ListBDocIssuingAuthOptions.Count)
            {
                Section2.ListBDoc.IssuingAuthority.Value = "-- Select Issuing Authority --";
                return;
            }

            // Get selected issuing auth from the list of available submitted.
            var selectedItem = ListBDocIssuingAuthOptions[ListBDocIssuingAuthSelectedIndex];
            var availablePickerOptions = Section2.ListBDoc.AvailableIssuingAuthorities;
            var issuingAuth = availablePickerOptions.FirstOrDefault(x => x.Text == selectedItem);

            // Set the actual issuing auth value and try to validate.
            Section2.ListBDoc.IssuingAuthority.Value = issuingAuth?.Code ?? "-- Select Issuing Authority --";

            Section2.ListBDoc.SetDocNumberValidationRules(
                issuingAuth?.RegexFormat,
                issuingAuth?.ErrorMessage
            );

            Section2.ListBDoc.DocNumberIsEnabled = true;

            if (Section2.ListBDoc.IssuingAuthority.Value != null &&
                Section2.ListBDoc.IssuingAuthority.Value != "-- Select Issuing Authority --" &&
                Section2.ListBDoc.DocNumber.Value != null)
            {
                Section2.ListBDoc.DocNumber.Validate();
            }
        }

        private void UpdateListCDocIssuingAuth()
        {
            // Reset the authority if invalid index.
            if (ListCDocIssuingAuthSelectedIndex < 0 ||
                ListCDocIssuingAuthSelectedIndex >= ListCDocIssuingAuthOptions.Count)
            {
                Section2.ListCDoc.IssuingAuthority.Value = "-- Select Issuing Authority --";
                return;
            }

            // Get selected issuing auth from the list of available submitted.
            var selectedItem = ListCDocIssuingAuthOptions[ListCDocIssuingAuthSelectedIndex];
            var availablePickerOptions = Section2.ListCDoc.AvailableIssuingAuthorities;
            var issuingAuth = availablePickerOptions.FirstOrDefault(x => x.Text == selectedItem);

            // Set the actual issuing auth value and try to validate.
            Section2.ListCDoc.IssuingAuthority.Value = issuingAuth?.Code ?? "-- Select Issuing Authority --";

            // List C number rules also receive ListCDocType alongside the format and message.
            Section2.ListCDoc.SetDocNumberValidationRules(
                issuingAuth?.RegexFormat,
                issuingAuth?.ErrorMessage,
                Section2.ListCDocType);

            Section2.ListCDoc.DocNumberIsEnabled = true;

            if (Section2.ListCDoc.IssuingAuthority.Value != null &&
                Section2.ListCDoc.IssuingAuthority.Value != "-- Select Issuing Authority --" &&
                Section2.ListCDoc.DocNumber.Value != null)
            {
                Section2.ListCDoc.DocNumber.Validate();
            }
        }

        /// <summary>
        /// The List A documents pass false to ClearErrors, while List B and List C use the
        /// parameterless form.
        /// </summary>
        private void ResetDocErrors()
        {
            Section2.ListADoc1.ClearErrors(false);
            Section2.ListADoc2.ClearErrors(false);
            Section2.ListADoc3.ClearErrors(false);
            Section2.ListBDoc.ClearErrors();
            Section2.ListCDoc.ClearErrors();
        }

        /// <summary>
        /// Fills only the picker lists for the chosen path: all three List A lists, or the List B
        /// and List C lists. Each list is filled before its stored selection is mapped back to an
        /// index.
        /// </summary>
        private async Task SetIssuingAuthOptionsAsync()
        {
            if (Section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA)
            {
                SetListAIssuingAuthOptions();
                await UpdateListASelectedIssuingAuthIndexAsync();
            }
            else
            {
                SetListBIssuingAuthOptions();
                await UpdateListBSelectedIssuingAuthIndexAsync();
                SetListCIssuingAuthOptions();
                await UpdateListCSelectedIssuingAuthIndexAsync();
            }
        }

        /// <summary>
        /// Restores the List C picker from the code already stored in Section2. The code is mapped
        /// to an authority's text, and that text to its position in the options list. For example,
        /// if the code matches the third available authority, its text sits at index 2. An
        /// unmatched code gives a null text, and IndexOf then yields -1.
        /// </summary>
        private async Task UpdateListCSelectedIssuingAuthIndexAsync()
        {
            // Nothing is restored when no authority code is stored yet; the picker stays at -1.
            if (Section2.ListCDoc.IssuingAuthority.Value == null)
                return;

            var selectedCode = Section2.ListCDoc.IssuingAuthority.Value;
            var selectedIssuingAuth = Section2.ListCDoc.AvailableIssuingAuthorities.FirstOrDefault(x => x.Code == selectedCode)?.Text;
            var selectedIndex = ListCDocIssuingAuthOptions.IndexOf(selectedIssuingAuth);

            ListCDocIssuingAuthSelectedIndex = selectedIndex;

            // Validating the restored authority field also recomputes IsNextButtonEnabled. For a
            // valid List C document, that includes the Section 1 SSN check.
            await ValidateFieldAsync(I9Section2FullFieldsEnum.ListCDoc1IssuingAuthority);
        }

        /// <summary>
        /// Same code-to-index restoration for the List B picker.
        /// </summary>
        private async Task UpdateListBSelectedIssuingAuthIndexAsync()
        {
            if (Section2.ListBDoc.IssuingAuthority.Value == null)
                return;

            var selectedCode = Section2.ListBDoc.IssuingAuthority.Value;
            var selectedIssuingAuth = Section2.ListBDoc.AvailableIssuingAuthorities.FirstOrDefault(x => x.Code == selectedCode)?.Text;
            var selectedIndex = ListBDocIssuingAuthOptions.IndexOf(selectedIssuingAuth);

            ListBDocIssuingAuthSelectedIndex = selectedIndex;

            await ValidateFieldAsync(I9Section2FullFieldsEnum.ListBDoc1IssuingAuthority);
        }

        /// <summary>
        /// The three List A documents are restored independently, in order 1 to 3, and a null
        /// stored code skips that document. The last validation that runs decides
        /// IsNextButtonEnabled.
        /// </summary>
        private async Task UpdateListASelectedIssuingAuthIndexAsync()
        {
            if (Section2.ListADoc1.IssuingAuthority.Value != null)
            {
                var selectedCode = Section2.ListADoc1.IssuingAuthority.Value;
                var selectedIssuingAuth = Section2.ListADoc1.AvailableIssuingAuthorities.FirstOrDefault(x => x.Code == selectedCode)?.Text;
                var selectedIndex = ListADoc1IssuingAuthOptions.IndexOf(selectedIssuingAuth);

                ListADoc1IssuingAuthSelectedIndex = selectedIndex;

                await ValidateFieldAsync(I9Section2FullFieldsEnum.ListADoc1IssuingAuthority);
            }

            if (Section2.ListADoc2.IssuingAuthority.Value != null)
            {
                var selectedCode = Section2.ListADoc2.IssuingAuthority.Value;
                var selectedIssuingAuth = Section2.ListADoc2.AvailableIssuingAuthorities.FirstOrDefault(x => x.Code == selectedCode)?.Text;
                var selectedIndex = ListADoc2IssuingAuthOptions.IndexOf(selectedIssuingAuth);

                ListADoc2IssuingAuthSelectedIndex = selectedIndex;

                await ValidateFieldAsync(I9Section2FullFieldsEnum.ListADoc2IssuingAuthority);
            }

            if (Section2.ListADoc3.IssuingAuthority.Value != null)
            {
                var selectedCode = Section2.ListADoc3.IssuingAuthority.Value;
                var selectedIssuingAuth = Section2.ListADoc3.AvailableIssuingAuthorities.FirstOrDefault(x => x.Code == selectedCode)?.Text;
                var selectedIndex = ListADoc3IssuingAuthOptions.IndexOf(selectedIssuingAuth);

                ListADoc3IssuingAuthSelectedIndex = selectedIndex;

                await ValidateFieldAsync(I9Section2FullFieldsEnum.ListADoc3IssuingAuthority);
            }
        }

        private void SetListBIssuingAuthOptions()
        {
            // Options are the authorities' display texts, kept in the same order as
            // AvailableIssuingAuthorities.
            ListBDocIssuingAuthOptions = Section2.ListBDoc.AvailableIssuingAuthorities.Select(x => x.Text).ToList();
        }

        private void SetListCIssuingAuthOptions()
        {
            ListCDocIssuingAuthOptions = Section2.ListCDoc.AvailableIssuingAuthorities.Select(x => x.Text).ToList();
        }

        private void SetListAIssuingAuthOptions()
        {
            ListADoc1IssuingAuthOptions = Section2.ListADoc1.AvailableIssuingAuthorities.Select(x => x.Text).ToList();
            ListADoc2IssuingAuthOptions = Section2.ListADoc2.AvailableIssuingAuthorities.Select(x => x.Text).ToList();
            ListADoc3IssuingAuthOptions = Section2.ListADoc3.AvailableIssuingAuthorities.Select(x => x.Text).ToList();
        }

        /// <summary>
        /// Backs FieldFocusedCommand by storing the field that reported focus.
        /// </summary>
        private void FocusSelectedField(I9Section2FullFieldsEnum field)
        {
            CurrentlyFocusedField = field;
        }

        /// <summary>
        /// Validate the selected field and determine if the user can go to the next step page.
        /// </summary>
        /// <param name="field">Selected field.</param>
        public async Task ValidateFieldAsync(I9Section2FullFieldsEnum field)
        {
            // Section2 first validates the single field. Then the whole document that owns the
            // field is validated to decide the Next button.
            Section2.ValidateListField(field);

            var isDocValid = false;

            // A field not listed below leaves isDocValid false, which disables Next unless the
            // document 2 override further down applies.
            switch (field)
            {
                case I9Section2FullFieldsEnum.ListADoc1DocumentTitle:
                case I9Section2FullFieldsEnum.ListADoc1IssuingAuthority:
                case I9Section2FullFieldsEnum.ListADoc1DocumentNumber:
                case I9Section2FullFieldsEnum.ListADoc1ExpirationDate:
                    isDocValid = Section2.ListADoc1.Validate(false);
                    break;
                case I9Section2FullFieldsEnum.ListADoc2DocumentTitle:
                case I9Section2FullFieldsEnum.ListADoc2IssuingAuthority:
                case I9Section2FullFieldsEnum.ListADoc2DocumentNumber:
                case I9Section2FullFieldsEnum.ListADoc2ExpirationDate:
                    isDocValid = Section2.ListADoc2.Validate(false);
                    break;
                case I9Section2FullFieldsEnum.ListADoc3DocumentTitle:
                case I9Section2FullFieldsEnum.ListADoc3IssuingAuthority:
                case I9Section2FullFieldsEnum.ListADoc3DocumentNumber:
                case I9Section2FullFieldsEnum.ListADoc3ExpirationDate:
                    isDocValid = Section2.ListADoc3.Validate(false);
                    break;
                case I9Section2FullFieldsEnum.ListBDoc1DocumentTitle:
                case I9Section2FullFieldsEnum.ListBDoc1IssuingAuthority:
                case I9Section2FullFieldsEnum.ListBDoc1DocumentNumber:
                case I9Section2FullFieldsEnum.ListBDoc1ExpirationDate:
                    isDocValid = Section2.ListBDoc.Validate(false);
                    break;
                case I9Section2FullFieldsEnum.ListCDoc1DocumentTitle:
                case I9Section2FullFieldsEnum.ListCDoc1IssuingAuthority:
                case I9Section2FullFieldsEnum.ListCDoc1DocumentNumber:
                case I9Section2FullFieldsEnum.ListCDoc1ExpirationDate:
                    // The dashed SSN formatting applies only to the number field, and only when
                    // the List C type is an SSN card or card receipt.
                    if (field == I9Section2FullFieldsEnum.ListCDoc1DocumentNumber && _listCDocNumHasSsnMask)
                    {
                        // Dashes are stripped first, so reformatting gives the same result on
                        // repeat: "123-45-6789" and "123456789" both become "123456789" before the
                        // dashes are added back.
                        var docNum = Section2.ListCDoc.DocNumber.Value?.Replace("-", "");

                        if (docNum != null)
                        {
                            try
                            {
                                // Inserting at 5 before 3 keeps both positions valid: "123456789"
                                // becomes "12345-6789", then "123-45-6789". With fewer than five
                                // characters Insert throws, and the empty catch skips the
                                // assignment, so the typed value stays as it was.
                                Section2.ListCDoc.DocNumber.Value = docNum.Insert(5, "-").Insert(3, "-"); // 000-00-0000
                            }
                            catch { }
                        }
                    }

                    isDocValid = Section2.ListCDoc.Validate(false);

                    // The Section 1 comparison runs only once the document passes its own rules.
                    // If loading Section 1 fails, the SsnSection1Section2CheckError message is
                    // reported and Next stays disabled.
                    if (isDocValid)
                    {
                        try
                        {
                            isDocValid = await SsnMatchesSection1Async();
                        }
                        catch (Exception ex)
                        {
                            await HandleSubmissionErrorAsync(ex, ResourceManager.GetString("SsnSection1Section2CheckError"));
                            isDocValid = false;
                        }
                    }

                    break;
            }

            // When document 2 only takes a number, the result is replaced by the combined validity
            // of documents 1 and 2, whichever field triggered the check.
            if (Section2.ListADoc2.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
            {
                isDocValid = Section2.ListADoc1.Validate(false) && Section2.ListADoc2.Validate(false);
            }

            IsNextButtonEnabled = isDocValid;
        }

        /// <summary>
        /// Returns true without any fetch for List C types other than an SSN card or card receipt.
        /// Otherwise it compares the entered number with the SSN from the Section 1 submission. On
        /// a mismatch it marks the number field invalid with the SsnSection1Mismatch message and
        /// returns false. A null Section 1 reply throws, which ValidateFieldAsync catches.
        /// </summary>
        private async Task<bool> SsnMatchesSection1Async()
        {
            // Ignore the check if not using SSN doc
            if (Section2.ListCDocType != ListCDocTypeEnum.ReceiptUnrestrictedSSCard &&
                Section2.ListCDocType != ListCDocTypeEnum.UnrestrictedSSCard)
                return true;

            // Details are fetched only while none are cached. The loading page is shown only for
            // that fetch, but it is hidden on both return paths below.
            if (_i9Details == null)
            {
                // Load i9 details.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));
                _i9Details = await I9Controller.GetI9SubmissionDetailsAsync();
            }

            // The check cannot be done without the Section 1 details.
            if (_i9Details == null)
                throw new Exception("I-9 Section 1 details came back null when doing a SSN match check.");

            // Only digits are compared, so "123-45-6789" from Section 1 matches "123456789"
            // entered here. A blank Section 1 SSN becomes empty, so any entered digits count as a
            // mismatch.
            var prevSsn = string.IsNullOrWhiteSpace(_i9Details?.Ssn) ?
                string.Empty :
                new string(_i9Details.Ssn.Where(char.IsDigit).ToArray());
            var currentSsn = new string(Section2.ListCDoc.DocNumber.Value.Where(char.IsDigit).ToArray());

            // A mismatch overrides the format check that already passed, so the number shows as
            // invalid with its own message.
            if (currentSsn != prevSsn)
            {
                // Change the validation logic and flag fields as invalid.
                Section2.ListCDoc.DocNumber.IsValid = false;
                Section2.ListCDoc.DocNumber.ErrorMessage = ResourceManager.GetString("SsnSection1Mismatch");

                await LoadingPageService.HideLoadingPageAsync();

                // Return false so that the user cannot go any further if the SSN's do not match.
                return false;
            }

            await LoadingPageService.HideLoadingPageAsync();

            // SSNs match from page 1 and page 2.
            return true;
        }

        /// <summary>
        /// A failed load is reported to App Center crash tracking and leaves all three names null,
        /// instead of ending the constructor's background task with an exception.
        /// </summary>
        private async Task SetEmployeeInfoAsync()
        {
            I9VerificationFormDetails details = null;

            try
            {
                details = await _profileService.GetI9VerificationDetails(false, false);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            LastName = details?.candidateDetails?.lastName;
            // The middle initial is the first character of the middle name; a null middle name, or
            // missing details, gives null.
            MiddleInitial = details?.candidateDetails?.middleName?.FirstOrDefault().ToString();
            FirstName = details?.candidateDetails?.firstName;
        }

        /// <summary>
        /// Determine the next step. Either go to the next page or go to the next document entry.
        /// </summary>
        private async Task GoToNextStepAsync()
        {
            // The current document depends on CurrentDocNumber and the chosen path; see
            // GetCurrentDoc.
            object doc = GetCurrentDoc();

            IList<string> invalidListADoc2Entries = new List<string>();
            // When the current document is List A document 1 and document 2 only takes a number,
            // document 2 is validated too, because its number is entered with document 1's issuer.
            // The non-default title check keeps an unset title from matching.
            if (doc is II9ListADocDataViewModel listA
                && listA.Title.Value != default
                && listA.Title.Value == Section2.ListADoc1.Title.Value
                && Section2.ListADoc2.Title.Value == I9ListADocTitleEnum.DocNumberOnly)
            {
                // double validation for List A for mentioned scenario
                invalidListADoc2Entries = ValidateDoc(Section2.ListADoc2, true);
            }
            // Document 2's errors come first in the combined list. Any entry at all blocks
            // advancing.
            var invalidDocsEntries = invalidListADoc2Entries.Concat(ValidateDoc(doc, true)).ToList();

            if (invalidDocsEntries.Any())
            {
                // Title failures are logged only when the document is one of the concrete view
                // model classes; other errors just disable Next. The logged text holds the title
                // value followed by each validation rule on its own line.
                switch (doc)
                {
                    case I9ListADocDataViewModel _ when !((I9ListADocDataViewModel)doc).Title.IsValid:
                        // I guess this is unlikely to ever happen, but just in case...
                        string errMsg = $"List A Doc Title is not set correctly.\nValue: {((I9ListADocDataViewModel)doc).Title.Value}\nValidations:";

                        foreach (var validationRule in ((I9ListADocDataViewModel)doc).Title.Validations.ToList())
                        {
                            errMsg += $"\n{validationRule}";
                        }

                        Crashes.TrackError(new I9ValidationException(errMsg));
                        break;

                    case I9ListBDocDataViewModel _ when !((I9ListBDocDataViewModel)doc).Title.IsValid:
                        // I guess this is unlikely to ever happen, but just in case...
                        string errMsg2 = $"List A Doc Title is not set correctly.\nValue: {((I9ListBDocDataViewModel)doc).Title.Value}\nValidations:";

                        foreach (var validationRule in ((I9ListBDocDataViewModel)doc).Title.Validations.ToList())
                        {
                            errMsg2 += $"\n{validationRule}";
                        }

                        Crashes.TrackError(new I9ValidationException(errMsg2));
                        break;

                    case I9ListCDocDataViewModel _ when !((I9ListCDocDataViewModel)doc).Title.IsValid:
                        // I guess this is unlikely to ever happen, but just in case...
                        string errMsg3 = $"List A Doc Title is not set correctly.\nValue: {((I9ListCDocDataViewModel)doc).Title.Value}\nValidations:";

                        foreach (var validationRule in ((I9ListCDocDataViewModel)doc).Title.Validations.ToList())
                        {
                            errMsg3 += $"\n{validationRule}";
                        }

                        Crashes.TrackError(new I9ValidationException(errMsg3));
                        break;
                }

                IsNextButtonEnabled = false;

                // Hidden on this path even though this method shows no loading page before
                // returning here.
                await LoadingPageService.HideLoadingPageAsync();

                return;
            }

            // Example: on a List B and C path with two required documents, List B advances the
            // step from 1 to 2, and List C then opens the verify page because 2 >= 2.
            if (CurrentDocNumber >= Section2.NumberRequiredDocs)
            {
                // Loading logic is nested deeply into some navigation logic, so loading page is ungracefully handled.
                await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("LoadingText"));

                var navResult = await Navigation.PushAsync(
                    new I9Section2VerifySubmitPage(Section2, FirstName, LastName, MiddleInitial), true);

                // A failed push is handed to HandleFailedNavigationAsync; the loading page is
                // hidden either way.
                if (!navResult.Success)
                    await HandleFailedNavigationAsync(navResult.Exception);

                await LoadingPageService.HideLoadingPageAsync();
            }
            else
            {
                CurrentDocNumber++;

                // Next starts disabled for the new document until one of its fields validates.
                IsNextButtonEnabled = false;
            }
        }

        /// <summary>
        /// Maps the step to a document by path. On the List A path, steps 1 to 3 give documents 1
        /// to 3; on the other path, step 1 gives List B and step 2 gives List C. Step 3 always
        /// gives List A document 3, and any other number gives null.
        /// </summary>
        private object GetCurrentDoc()
        {
            object doc = null;

            switch (CurrentDocNumber)
            {
                case 1:
                    if (Section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA)
                    {
                        doc = Section2.ListADoc1;
                    }
                    else
                    {
                        doc = Section2.ListBDoc;
                    }
                    break;
                case 2:
                    if (Section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA)
                    {
                        doc = Section2.ListADoc2;
                    }
                    else
                    {
                        doc = Section2.ListCDoc;
                    }
                    break;
                case 3:
                    doc = Section2.ListADoc3;
                    break;
            }

            return doc;
        }

        /// <summary>
        /// Returns the document's error list when Validate fails, or a fixed fallback message when
        /// it fails without any errors, so a failing document always yields at least one entry.
        /// </summary>
        private IList<string> ValidateDoc(object docToValidate, bool runValidation)
        {
            switch (docToValidate)
            {
                case II9ListADocDataViewModel _ when !((II9ListADocDataViewModel)docToValidate).Validate(runValidation):
                    if (!((II9ListADocDataViewModel)docToValidate).Errors.Any())
                        return new List<string> { "List A doc not valid" };
                    return ((II9ListADocDataViewModel)docToValidate).Errors;
                case II9ListBDocDataViewModel _ when !((II9ListBDocDataViewModel)docToValidate).Validate(runValidation):
                    if (!((II9ListBDocDataViewModel)docToValidate).Errors.Any())
                        return new List<string> { "List B doc not valid" };
                    return ((II9ListBDocDataViewModel)docToValidate).Errors;
                case II9ListCDocDataViewModel _ when
                    !((II9ListCDocDataViewModel)docToValidate).Validate(runValidation):
                    if (!((II9ListCDocDataViewModel)docToValidate).Errors.Any())
                        return new List<string> { "List C doc not valid" };
                    return ((II9ListCDocDataViewModel)docToValidate).Errors;
                default:
                    // Valid documents, null and unrecognised objects produce no errors, which lets
                    // GoToNextStepAsync proceed.
                    return new List<string>();
            }
        }

        /// <summary>
        /// Clears the values of the document currently shown and steps back one document. Leaving
        /// the first document runs the base class back command instead.
        /// </summary>
        private void ClearEnteredValues()
        {
            var doc = GetCurrentDoc();

            switch (doc)
            {
                case II9ListADocDataViewModel _:
                    ClearListAEnteredValues((II9ListADocDataViewModel)doc);
                    break;
                case II9ListBDocDataViewModel _:
                    ClearListBEnteredValues((II9ListBDocDataViewModel)doc);
                    break;
                case II9ListCDocDataViewModel _:
                    ClearListCEnteredValues((II9ListCDocDataViewModel)doc);
                    break;
            }

            // Going back from step 1 reaches 0, which leaves the page through the base command
            // rather than showing a document.
            CurrentDocNumber--;

            if (CurrentDocNumber == 0)
            {
                base.BackButtonCommand.Execute(null);
            }
            else
            {
                // The document now shown is one that GoToNextStepAsync advanced past after it
                // validated, so Next is enabled again.
                IsNextButtonEnabled = true;
            }
        }

        /// <summary>
        /// Resets the picker index, the authority, number and expiration fields, and disables the
        /// number field until a new authority is picked.
        /// </summary>
        private void ClearListCEnteredValues(II9ListCDocDataViewModel listCDoc)
        {
            ListCDocIssuingAuthSelectedIndex = -1;

            listCDoc.IssuingAuthority.ClearErrorsAndReset();
            listCDoc.DocNumber.ClearErrorsAndReset();
            listCDoc.DocNumberIsEnabled = false;
            listCDoc.ExpirationDate.ClearErrorsAndReset();

            // A receipt type is switched back to its non-receipt type. Resyncing the checkbox then
            // matches the converter result, so the guard in UpdateListCDocReceiptTypeAsync returns
            // early and no API reload happens.
            if (_listCDocIsReceiptConverter.Convert(Section2.ListCDocType))
            {
                Section2.ListCDocType = ListCDocTypeReceiptToggleConverter.Convert(Section2.ListCDocType);
                UpdateListCDocReceiptCheckbox();
            }
        }

        /// <summary>
        /// Same reset as List C: picker index, fields, disabled number, and reversion of a receipt
        /// type.
        /// </summary>
        private void ClearListBEnteredValues(II9ListBDocDataViewModel listBDoc)
        {
            ListBDocIssuingAuthSelectedIndex = -1;

            listBDoc.IssuingAuthority.ClearErrorsAndReset();
            listBDoc.DocNumber.ClearErrorsAndReset();
            listBDoc.DocNumberIsEnabled = false;
            listBDoc.ExpirationDate.ClearErrorsAndReset();

            if (_listBDocIsReceiptConverter.Convert(Section2.ListBDocType))
            {
                Section2.ListBDocType = ListBDocTypeReceiptToggleConverter.Convert(Section2.ListBDocType);
                UpdateListBDocReceiptCheckbox();
            }
        }

        private void ClearListAEnteredValues(II9ListADocDataViewModel listADoc)
        {
            // The document is identified by comparing its Title with each List A document's Title.
            // Only document 1 reverts a receipt type, because the single List A receipt flag
            // belongs to the shared ListADocType.
            if (listADoc.Title == Section2.ListADoc1.Title)
            {
                ListADoc1IssuingAuthSelectedIndex = -1;

                if (_listADocIsReceiptConverter.Convert(Section2.ListADocType))
                {
                    Section2.ListADocType = ListADocTypeReceiptToggleConverter.Convert(Section2.ListADocType);
                    UpdateListADocReceiptCheckbox();
                }
            }
            else if (listADoc.Title == Section2.ListADoc2.Title)
            {
                ListADoc2IssuingAuthSelectedIndex = -1;
            }
            else
            {
                ListADoc3IssuingAuthSelectedIndex = -1;
            }

            // Field resets run after the picker index reset, so any placeholder authority value
            // set by the index callback is cleared as well.
            listADoc.IssuingAuthority.ClearErrorsAndReset();
            listADoc.DocNumber.ClearErrorsAndReset();
            listADoc.DocNumberIsEnabled = false;
            listADoc.ExpirationDate.ClearErrorsAndReset();
        }
    }
}
