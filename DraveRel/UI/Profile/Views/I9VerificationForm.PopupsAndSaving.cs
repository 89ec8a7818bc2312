/*
 * Builds the uploaded-document row for the I-9 verification page, opens image and document
 * previews, and wires the page's links and navigation. It also resets and shows validation errors,
 * uploads picked files, and saves the form through the shared view model `_vm`. Every long-running
 * action goes through EnableDisableIndicator, which only flips `_vm.Loading`, so each path turns
 * it back off in a finally block or in both its success and catch branches. Saving dispatches on
 * `_vm.CurrentworkFlow`: every workflow except the employer representative step resets errors and
 * reloads its step, while the employer representative step either finishes or jumps back to the
 * step the server flags.
 */
namespace DraveRel.UI.Profile.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Core.Base;
    using DraveRel.Candidate.Business;
    using DraveRel.Candidate.Models;
    using DraveRel.Candidate.UI.Profile.ViewModels;
    using DraveRel.Candidate.UI.Profile.Views;
    using DraveRel.Core;
    using DraveRel.Core.CustomControls;
    using DraveRel.Core.DependencyServices;
    using DraveRel.Helpers;
    using DraveRel.Models;
    using DraveRel.UI.CandidateSettings.Views;
    using DraveRel.UI.JobOffers.ViewModels;
    using DraveRel.UI.Profile.Views.I9;
    using DraveRel.UI.Theming;
    using DraveRel.Utilities;
    using Rg.Plugins.Popup.Extensions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class I9VerificationForm : BaseView
    {
        /// <summary>
        /// Returns a 70-unit-high row for one uploaded CV item: a dashed frame, a file-type icon
        /// with a loading spinner, a tick, a localized label and a trash icon. Tapping the icon
        /// cell opens the document and tapping the trash deletes it. Besides building views, it
        /// writes `list.FromServer = false` when the item's URL is not http or https.
        /// </summary>
        View CreateWebViewTemplate(CV list)
        {
            Grid mainGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0, 0, 0, 2)
            };
            // Row stars of 0.05/0.90/0.05 give the content row 90% of the 70-unit height, which is
            // about 63 units, with thin margins above and below.
            mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.05, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.90, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.05, GridUnitType.Star) });

            // Column stars sum to 0.97 and are shared in proportion. The 0.54 label column gets
            // about 56% of the width and the 0.18 icon column about 19%.
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.05, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.18, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.07, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.54, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.08, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.05, GridUnitType.Star) });
            DashedFrame frame = new DashedFrame();
            Image fileImage = null;
            fileImage = new Image()
            {
                HeightRequest = 13,
                WidthRequest = 13,
            };

            WebView webView = null;
            webView = new WebView()
            {
                HeightRequest = 13,
                WidthRequest = 13
            };


            var isLoadingOverlay = new ActivityIndicator
            {
                Color = Color.Blue,
                InputTransparent = true
            };

            var fileName = new CustomLabelBold
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                TextColor = Colors.PrimaryDarkGreen,
            };

            // `_deleteImage` is a field, so each call replaces it with the trash icon of the row
            // most recently built.
            _deleteImage = new IconView()
            {
                Source = "trash.svg",
                Size = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            var deleteTap = new TapGestureRecognizer();
            // The tap carries the item's CVCode, so DeleteDocument can identify which document to
            // remove from the event args.
            deleteTap.CommandParameter = list.CVCode;
            deleteTap.Tapped += async (s, e) =>
            {
                await DeleteDocument(e);
            };
            _deleteImage.GestureRecognizers.Add(deleteTap);
            // PDF, Word and a documentType of 0 share this branch. For 0, neither icon check below
            // matches, so fileImage keeps no source.
            if (list.documentType == MediaType.Pdf || list.documentType == 0 || list.documentType == MediaType.WordDocument)

            {
                if (list.documentType == MediaType.WordDocument)
                {
                    fileImage.Source = "wordDocIcon.png";
                }

                if (list.documentType == MediaType.Pdf)
                {
                    fileImage.Source = "pdficons.png";
                }
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                {
                    _ = (Uri.TryCreate(list.CVUrl, UriKind.Absolute, out Uri uri));
                    // The spinner's IsRunning is bound to the WebView's IsLoading, because the
                    // WebView is set as the binding context on the next line.
                    isLoadingOverlay.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                    isLoadingOverlay.BindingContext = webView;
                }
                else
                {
                    // Non-http paths mark the item as not coming from the server.
                    list.FromServer = false;
                }

            }
            else
            {
                // Images and other types show the camera icon in both branches. Only a local path
                // also clears FromServer.
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                {
                    webView.Source = "cameraicon.png";
                }
                else
                {
                    webView.Source = "cameraicon.png";
                    list.FromServer = false;
                }
            }

            fileName.Text = Localize.GetString("res_cand_i9verificationForm_uploadDocument_uploadedDocumentLabel");

            // fileStack is an empty grid laid over the icon cell. It exists to receive the tap,
            // which passes the item's CVUrl to ShowPopWebView.
            var fileStack = new Grid();
            var fileTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = list.CVUrl
            };
            var tickBox = new TickIcon(Colors.SelectedRadioGreen, "\ue86c", 18);

            fileTap.Tapped += async (s, e) =>
            {
                await ShowPopWebView(e);
            };
            fileStack.GestureRecognizers.Add(fileTap);

            // The five-argument Add takes left, right, top and bottom with exclusive right and
            // bottom ends, so the frame covers all six columns and all three rows behind the other
            // views.
            mainGrid.Children.Add(frame, 0, 6, 0, 3);
            mainGrid.Children.Add(fileImage, 1, 1);
            // The icon, the spinner and the tap layer share column 1, row 1. The tap layer is
            // added last, so it sits on top.
            mainGrid.Children.Add(isLoadingOverlay, 1, 1);
            mainGrid.Children.Add(fileStack, 1, 1);
            mainGrid.Children.Add(tickBox, 2, 1);
            mainGrid.Children.Add(fileName, 3, 1);
            mainGrid.Children.Add(_deleteImage, 4, 1);
            return mainGrid;

        }

        /// <summary>
        /// Shows an image document in a popup, with the busy indicator on for the duration. On
        /// Android the popup gets the URL taken from the tap parameter. On other platforms only the
        /// file name is kept and its bytes are read from the device through the IsaveToDisk
        /// service. If no bytes come back, nothing is shown.
        /// </summary>
        async Task ShowPopImage(EventArgs args)
        {
            try
            {
                EnableDisableIndicator(true);
                var taparg = (TappedEventArgs)args;
                if (taparg != null)
                {
                    // A null tap parameter becomes an empty string instead of throwing.
                    string imageUrl = taparg.Parameter != null ? taparg.Parameter.ToString() : string.Empty;

                    if (Device.RuntimePlatform == "Android")
                    {
                        await this.Navigation.PushPopupAsync(new ImagePopUp(Localize.GetString("res_cand_formi9Verification_document_heading"), imageUrl));

                    }
                    else
                    {
                        var fileName = Path.GetFileName(imageUrl);
                        byte[] imageData = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk(fileName);
                        if (imageData != null)
                        {
                            await this.Navigation.PushPopupAsync(new ImagePopUp(Localize.GetString("res_cand_formi9Verification_document_heading"), imageData));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ShowPopImage", ex);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        /// <summary>
        /// Opens a document from a tap whose parameter is the document URL. On Android, http or
        /// https URLs open in a DocumentPopUp and local paths go to the platform OpenDoc service.
        /// Every other platform always uses the popup, titled with the "CV Preview" lookup. A null
        /// parameter throws on ToString, and the catch logs it.
        /// </summary>
        async Task ShowPopWebView(EventArgs args)
        {
            try
            {
                EnableDisableIndicator(true);
                if (Device.RuntimePlatform == "Android")
                {

                    string docUrl = ((TappedEventArgs)args).Parameter.ToString();
                    if (docUrl.ToLower().Contains("http://") || docUrl.ToLower().Contains("https://"))
                    {
                        DocumentPopUp document = new DocumentPopUp(Localize.GetString("res_cand_formi9Verification_document_heading"), docUrl);
                        await this.Navigation.PushPopupAsync(document);

                    }
                    else
                    {
                        DependencyService.Get<ICompressImage>().OpenDoc(docUrl);
                    }
                }
                else
                {
                    string docUrl = ((TappedEventArgs)args).Parameter.ToString();
                    DocumentPopUp document = new DocumentPopUp(Localize.GetString("CV Preview"), docUrl);
                    await this.Navigation.PushPopupAsync(document);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ShowPopWebView", ex);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }



        /// <summary>
        /// Builds the description label as three localized parts separated by spaces. Only the
        /// green middle part carries the tap that opens the acceptable-documents viewer.
        /// </summary>
        void FormatString()
        {
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span { Text = Localize.GetString("res_cand_formi9_document_text") });
            formattedString.Spans.Add(new Span { Text = " " });

            var span = new Span
            {
                Text = Localize.GetString("res_cand_formi9_acceptable_document"),
                TextColor = Colors.LoginGreen
            };
            span.GestureRecognizers.Add(ApplicableDocumentTapEvent());
            formattedString.Spans.Add(span);
            formattedString.Spans.Add(new Span { Text = " " });

            formattedString.Spans.Add(new Span { Text = Localize.GetString("res_cand_formi9_submit_form") });

            can_i9Verification_document_description.FormattedText = formattedString;
        }


        /// <summary>
        /// Records which section is being edited in `editItemText` before pushing the
        /// personal-details page modally.
        /// </summary>
        public async void AddEditPersonalDetailsTapEvent(object sender, EventArgs args)
        {
            editItemText = "PersonalData";
            await Navigation.PushModalAsync(new PersonelDetails(true));
        }

        /// <summary>
        /// Opens the home-address page modally, telling it the request comes from the I-9 form.
        /// </summary>
        public async void AddEditAddressDetailsTapEvent(object sender, EventArgs args)
        {
            editItemText = "AddressData";

            var detailpage = new DraveRel.Candidate.UI.Profile.Views.HomeAddress(false,HomeAddressPageRequests.I9VerificationForm);

            // On iOS only, the address page's OnDismiss event reruns this page's OnAppearing.
            if (Device.RuntimePlatform == Device.iOS)
            {
                detailpage.OnDismiss += (s, e) => OnAppearing();
            }

            await Navigation.PushModalAsync(detailpage);
        }

        /// <summary>
        /// Creates a fresh tap recognizer on each call and keeps it in `_applicableDocumentTap`.
        /// The tap opens a PDFViewer on a fixed web page listing acceptable documents. It returns
        /// null if setup throws, after logging.
        /// </summary>
        TapGestureRecognizer ApplicableDocumentTapEvent()
        {
            try
            {
                _applicableDocumentTap = new TapGestureRecognizer();
                _applicableDocumentTap.Tapped += async (sender, e) =>
                {
                    await NavigateToNextPage(new PDFViewer(Localize.GetString("res_cand_i9_verification"), "https://www.uscis.gov/i-9-central/acceptable-documents/list-documents/form-i-9-acceptable-documents", true));
                };
                return _applicableDocumentTap;
            }
            catch (Exception ex)
            {
                Logger.Log("ApplicableDocumentTapEvent", ex);
                return null;
            }
        }

        /// <summary>
        /// Resets the highlight colours for the fields of the current workflow only to the "zircon"
        /// colour. It then clears the shared error message and hides it. Fields of the other
        /// workflows keep their current colours.
        /// </summary>
        void ClearErrorMessages()
        {
            switch (_vm.CurrentworkFlow)
            {
                case I9WorkFlows.EmployeeFromI9Verification:
                    _vm.I9VerificationSSNBoxColor = ResourceManager.Instance.GetColor("zircon");
                    _vm.I9VerificationSecurityAnswerBoxColor = ResourceManager.Instance.GetColor("zircon");
                    break;
                case I9WorkFlows.EmployerRepresentative:
                    _vm.AgentFirstNameBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.AgentLastNameBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.AgentEmailBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.AgentMobileNumberBoxView = ResourceManager.Instance.GetColor("zircon");
                    break;
                case I9WorkFlows.DocumentUploadI9List:
                    _vm.AlienRegNumberBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.PassportNumberBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.AdmissionNumberBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.USCISNumberBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.ExpiryDateBoxView = ResourceManager.Instance.GetColor("zircon");
                    break;
                case I9WorkFlows.Preparer:
                    _vm.PreparerZipCodeBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerFirstNameBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerLastNameBoxView = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerStreetNameBoxColor = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerCityBoxColor = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerSecurityAnswerBoxColor = ResourceManager.Instance.GetColor("zircon");
                    _vm.PreparerStateBoxColor = ResourceManager.Instance.GetColor("zircon");
                    break;
            }
            _vm.I9VerificationCandidateDetailsErrorMessage = string.Empty;
            _vm.I9VerificationCandidateDetailsErrorMessageIsVisible = false;
            // The SSN-section security answer box is reset here whatever the workflow is.
            _vm.I9VerificationSecurityAnswerBoxColor = ResourceManager.Instance.GetColor("zircon");
        }

        /// <summary>
        /// Reports the current validation error in a way that depends on the workflow. In the
        /// employee step, an alert appears only when the message equals one of the listed localized
        /// strings, so any other message is not shown here. The document-upload step always alerts,
        /// even with an empty message. The preparer step hides the indicator and scrolls to the
        /// faulty field. The employer representative step does nothing here.
        /// </summary>
        async Task ShowValidationMessage()
        {
            switch (_vm.CurrentworkFlow)
            {
                case I9WorkFlows.EmployeeFromI9Verification:
                    if (_vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_i9Form_invalid_dateof_birth") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_i9Form_invalid_state_name") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_i9Form_invalid_phone_number") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_mobno") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_Firstname") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_Lastname") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_MiddleName") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_i9Form_middlename_invalid") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_can_i9Form_invalid_street") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_can_i9Form_invalid_suite_name") ||
                    _vm.I9VerificationCandidateDetailsErrorMessage == Localize.GetString("res_cand_i9Form_otherName"))
                    {
                        await DisplayAlert(string.Empty, _vm.I9VerificationCandidateDetailsErrorMessage, Localize.GetString("res_cand_ok"));
                    }

                    break;
                case I9WorkFlows.DocumentUploadI9List:
                    await DisplayAlert(string.Empty, _vm.I9VerificationCandidateDetailsErrorMessage, Localize.GetString("res_cand_ok"));
                    break;
                case I9WorkFlows.Preparer:
                    EnableDisableIndicator(false);
                    await ScrollErrordPosition();
                    break;
            }
        }

        /// <summary>
        /// Scrolls the preparer section's scroll view so that the control named by
        /// `_vm.PreparerErrorType` is centred. Error types not listed here cause no scroll.
        /// </summary>
        async Task ScrollErrordPosition()
        {
            switch (_vm.PreparerErrorType)
            {
                case I9PreparerErrorType.PreaperFirstName:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_FirstName, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.PreparerLastName:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_lastName, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.StreetName:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_street, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.City:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_city, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.ZipCode:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_zipCode, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.PreparerSecurityCode:
                    await i9EmployeePrepaper.ScrollToAsync(i9verfication_preparer_security_answer, ScrollToPosition.Center, true);
                    break;
                case I9PreparerErrorType.Signature:
                    await i9EmployeePrepaper.ScrollToAsync(can_i9Verfication_prepaper_sign, ScrollToPosition.Center, true);
                    break;
            }
        }

        /// <summary>
        /// Drives the page's busy state only through the view model's Loading property. Callers
        /// pair a true call with a false call on every exit path.
        /// </summary>
        void EnableDisableIndicator(bool isLoading)
        {

            _vm.Loading = isLoading;
        }


        /// <summary>
        /// Adds a picked file to the upload list and uploads it. The format is checked first, then
        /// the size, and each failure shows its own alert.
        /// </summary>
        async Task AddFileFromCloud(string filePath)
        {
            try
            {
                EnableDisableIndicator(true);
                if (_vm.ValidateFileFormate(filePath))
                {
                    FileInfo file = new FileInfo(filePath);
                    // Integer division by 1048576 (one MiB) truncates. A 10.9 MiB file gives 10
                    // and passes, while 11 MiB gives 11 and is rejected.
                    long filesize = file.Length / 1048576;


                    if (filesize <= 10)
                    {
                        if (_vm.CVList == null)
                        {
                            // The list is created on first use so that the Add below never hits
                            // null.
                            _vm.CVList = new ObservableCollection<CV>();
                        }

#pragma warning disable SA1010 // Opening square brackets should be spaced correctly
                        // The file path is passed as both path arguments, and a new GUID gives
                        // each upload a distinct identifier.
                        CV cvItem = _vm.GetUploadFileContent(filePath, filePath, Guid.NewGuid().ToString());
#pragma warning restore SA1010 // Opening square brackets should be spaced correctly
                        // The extension includes the dot and is taken after the last '.', so
                        // "scan.PDF" yields ".PDF". A URL without a dot gives index -1, Substring
                        // throws, and the catch logs it.
                        int index = cvItem.CVUrl.LastIndexOf('.');
                        _fileType = cvItem.CVUrl.Substring(index, cvItem.CVUrl.Length - index);
                        cvItem.documentType = SetUploadFileType(_fileType);
                        if (_vm != null)
                        {
                            cvItem.PageNumber = _vm.PageNumber;
                        }

                        // The item joins the list before the upload call, so it is already in
                        // CVList while UpLoadCurriculumVitae runs.
                        _vm.CVList.Add(cvItem);

                        await UpLoadCurriculumVitae(cvItem);
                    }
                    else
                    {
                        await DisplayAlert(string.Empty, Localize.GetString("res_i9Form_filesize"), Localize.GetString("res_cand_ok"));
                    }
                }
                else
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), Localize.GetString("res_cand_ok"));
                }

                EnableDisableIndicator(false);
            }
            catch (Exception ex)
            {
                Logger.Log("UploadCV", ex);
                EnableDisableIndicator(false);
            }
        }


        /// <summary>
        /// Maps an extension, including its dot and in any case, to a MediaType. Anything that is
        /// not PDF or Word, unknown extensions included, stays Image.
        /// </summary>
        MediaType SetUploadFileType(string fileItem)
        {
            var mediaType = MediaType.Image;
            if (string.Equals(fileItem, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(fileItem, ".jpg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileItem, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(fileItem, ".bmp", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.Image;
            }
            else if (string.Equals(fileItem, ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.Pdf;
            }
            else if (string.Equals(fileItem, ".doc", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileItem, ".docx", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.WordDocument;
            }

            return mediaType;
        }

        /// <summary>
        /// Forwards a cloud-picked file name to the same add-and-upload path as other picked files.
        /// </summary>
        async Task IcloudFileDetails(string filename)
        {
            await AddFileFromCloud(filename);
        }

        /// <summary>
        /// Sends an analytics event tagged with the profile phone number and email and the stored
        /// candidate id. A candidate-id-plus-UTC-time value is joined with "_" and formatted in the
        /// current culture.
        /// </summary>
        void LogAnalyticsEvent(string eventName)
        {
            var data = new Dictionary<string, string>
                {
                    { "phone_number", ProfileService.Instance().GetPhoneNo() },
                    { "email_id", ProfileService.Instance().GetEmail() },
                    { "candidate_id", Settings.getSettings("candidateId") },
                    { "candidate_id_time", Settings.getSettings("candidateId") + "_" + DateTime.UtcNow.ToString() }
                };
            BaseView.LogAnalyticsEvents(eventName, data);
        }

        /// <summary>
        /// Navigates back only when the view model reports that the edit was saved.
        /// </summary>
        async Task UpdateFormI9EditDetails()
        {
            if (await _vm.UpdateFormI9EditDetails())
            {
                await NavigateBackToPreviousPage();
            }
        }

        /// <summary>
        /// Saves the form through the view model. For every workflow except the employer
        /// representative, it clears errors and reloads the current step, whether or not the save
        /// succeeded. For the employer representative, success logs the final-submit event and
        /// opens the completion page. Failure shows the first server validation message, and it
        /// also jumps to the step that `ValidateServerResponse` returns if that index is above 0.
        /// </summary>
        async Task UpdateFormI9SaveDetails(I9WorkFlows i9WorkFlows, bool fromNavBar = false)
        {
            try
            {
                FormVerifySectionOneDetails serverResponse = await _vm.UpdateFormDetails(fromNavBar);
                if (i9WorkFlows != I9WorkFlows.EmployerRepresentative)
                {
                    ClearErrorMessages();
                    await SetUpSelectedStep((int)_vm.CurrentworkFlow);
                }
                else
                {
                    if (serverResponse.IsSuccess)
                    {
                        LogAnalyticsEvent("i9_final_submit_clicked");
                        await NavigateToNextPage(new I9DetaitsAndDocsDone(_workFlowStepType));
                    }
                    else
                    {
                        int errorPageIndex = _vm.ValidateServerResponse(serverResponse);

                        if (errorPageIndex > 0)
                        {
                            // With no errors list the message is empty. With an empty list,
                            // FirstOrDefault gives null and so does the message.
                            var message = serverResponse.ValidationErrors == null ? string.Empty : serverResponse.ValidationErrors.FirstOrDefault()?.message;
                            await DisplayAlert(string.Empty, message, Localize.GetString("res_cand_ok"));
                            await SetUpSelectedStep(errorPageIndex);
                        }
                        else
                        {
                            var message = serverResponse.ValidationErrors == null ? string.Empty : serverResponse.ValidationErrors.FirstOrDefault()?.message;
                            await DisplayAlert(string.Empty, message, Localize.GetString("res_cand_ok"));
                        }
                    }
                }
            }
            catch (global::Core.CandidateDisabledException ex)
            {
                // A disabled candidate gets an alert, is sent to the dashboard and is logged as a
                // warning, not an error.
                await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"), Localize.GetString("res_cand_disabledAlertMessage"), Localize.GetString("res_cand_ok"));
                App.ActiveDashBoard();
                Logger.Log("i9verificationForm UpdateFormI9SaveDetails - when worker got disabled from Ops", ex, AppLogLevel.Warning, ErrorInducedIn.CandidateMobileApp);

            }
            catch (Exception ex)
            {
                Logger.Log("i9verificationForm UpdateFormI9SaveDetails ", ex, AppLogLevel.Error, ErrorInducedIn.CandidateMobileApp);
            }
        }

        /// <summary>
        /// Removes the first I9TutorialStepper found in the navigation stack before going back, so
        /// the back step skips that page.
        /// </summary>
        async Task NavigateToPreviousPage()
        {
            if (Navigation.NavigationStack != null)
            {
                Page page = null;
                foreach (var item in Navigation.NavigationStack)
                {
                    if (item is I9TutorialStepper)
                    {
                        page = item;
                        break;
                    }
                }

                if (page != null)
                {
                    this.Navigation.RemovePage(page);
                }
            }

            await NavigateBackToPreviousPage();
        }
    }
}
