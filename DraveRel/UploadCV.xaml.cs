/*
 * Lets a candidate attach one CV, preview it, upload it, delete it, and then move on in the
 * profile, job-compliance or other flow. The constructor makes UploadCVVM the binding context and
 * registers the cloud button callback. OnAppearing fetches the existing CVs once and renders one
 * row per entry. A new pick from the camera, the gallery or the cloud button goes through
 * AddNewDiploma or AddNewDiplomaForCloud, which replace any single existing entry in CVList and
 * its row. Save runs UpLoadCurriculumVitae, which sends the first entry and then picks the next
 * page from _documentsRequiredForJob and the event flow. ShowLoading and HideLoading bracket each
 * long step, and _fileType, _diploma and _deleteImage carry state between these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Helpers;
using DraveRel.UI.JobOffers.Views;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Utilities;
using DraveRel.UI.Theming;
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.Candidate.UI.Profile.ViewModels;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Candidate.Models;
using Plugin.Media.Abstractions;
using Core.Exceptions;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
namespace DraveRel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UploadCV : BaseView
	{
        /// <summary>
        /// Shared resource lookup, used here only to fetch the icon font for the close button in
        /// SetImages.
        /// </summary>
        private static readonly IResourceManager Resource = ResourceManager.Instance;
        /// <summary>
        /// The view model is both the binding context and the owner of CVList. When an entry is
        /// added, the matching row is appended to can_profile_uploadCV_DynamicContent in the same
        /// step.
        /// </summary>
        UploadCVVM _vmObj;
        /// <summary>
        /// Holds the photo just taken or chosen until AddNewDiploma has consumed it. AddNewDiploma
        /// disposes it and sets it back to null.
        /// </summary>
        MediaFile _diploma;
        /// <summary>
        /// Starts true and is cleared on the first OnAppearing, so the server CV list is fetched
        /// and rendered only once for each page instance.
        /// </summary>
        bool _firstLoading;
        /// <summary>
        /// Extension of the last picked file, including the dot, such as ".pdf". The last pick
        /// overwrites it. UpLoadCurriculumVitae uses it for the extension attribute, the media
        /// type, the local file name and the row template chosen after upload.
        /// </summary>
        string _fileType;
        /// <summary>
        /// When true, OnAppearing replaces the heading, button and subheading texts on the first
        /// load.
        /// </summary>
        bool _isFromJobApplyScreen;
        EventFlow _eventFlow;
        /// <summary>
        /// Pending document tags passed in by the caller; the list may be null.
        /// NavigatetoDocumentPage removes the resume tag from it and marks the next tag as Tapped.
        /// The same list instance is then handed to the next document page.
        /// </summary>
        List<ApplicableTagModel> _documentsRequiredForJob;
        /// <summary>
        /// The resume tag the user tapped to reach this page, or null. Its status is updated after
        /// a successful upload.
        /// </summary>
        ApplicableTagModel _currentApplicableDoc;
        /// <summary>
        /// Trash icon of the row built most recently, because each template call overwrites this
        /// field. UpLoadCurriculumVitae takes it out of row 0 during an upload and puts it back on
        /// most failures.
        /// </summary>
        IconView _deleteImage;
        /// <summary>
        /// Guards ChooseOption so that a second tap cannot open another action sheet while the
        /// first one is still awaited.
        /// </summary>
        bool _actionSheetPresented = false;
        /// <summary>
        /// Size passed to the tick icon that marks an entry as already on the server.
        /// </summary>
        const int IconSize = 18;
        /// <summary>
        /// The flow decides the close icon, what back does and where a successful upload leads. The
        /// submit button starts disabled and the upload button starts hidden. They change only
        /// after a pick or after HideLoading re-evaluates CVList. The submit text comes from the
        /// view model based on the pending documents.
        /// </summary>
        public UploadCV(EventFlow flow, List<ApplicableTagModel> _documentRequiredForJob = null)
		{
            InitializeComponent();
            _firstLoading = true;
            cloudButton.isCVSelected = true;
            BindingContext = _vmObj = new UploadCVVM();
            cand_profile_uploadCV_submitBtn.IsEnabled = false;
            can_profile_uploadCV_uploadButton.IsVisible = false;
            can_profile_uploadCV_uploadIntialLabel.IsVisible = false;
            NavigationPage.SetHasNavigationBar(this, false);
            _documentsRequiredForJob = _documentRequiredForJob;
            cand_profile_uploadCV_submitBtn.Text = _vmObj.SetSaveButtonTextAccordingtoPendingDocs(_documentsRequiredForJob);
            _eventFlow = flow;

            // Android needs a taller upload button. LoadingEvents reapplies this on every
            // appearance.
            if (Device.RuntimePlatform == Device.Android)
            {
                can_profile_uploadCV_uploadButton.HeightRequest = 58;
            }
            // The custom back button shares goBack with the hardware back path, so both strip the
            // intermediate document pages in the same way.
            LeftBarButton.Clicked += async (sender, e) => {
                    await goBack();
            };

            // The cloud button reports the chosen file as a string. IcloudFileDetails checks its
            // extension before it is added as the CV.
            cloudButton.RegisterAction(data =>
            {
                IcloudFileDetails(data);
            });
            // SetImages reads _eventFlow, so it must run after _eventFlow is assigned above.
            SetImages();
        }

        /// <summary>
        /// Accepts only files whose last extension is an image, PDF or Word type, compared
        /// case-insensitively. For example, "Resume.PDF" gives ".PDF", which matches ".pdf" and is
        /// passed on to AddNewDiplomaForCloud. A name with no dot, or with ".txt", only shows the
        /// unsupported-type alert, and that alert is posted to the main thread.
        /// </summary>
        void IcloudFileDetails(string filename)
        {
            int dotIndex = filename.LastIndexOf('.');
            if (dotIndex < 0)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(Localize.GetString("res_cand_profile_uploadCV_HeadingLabel"), Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), "OK");
                });
                return;
            }
            // The extension runs from the last dot to the end, so "cv.final.docx" yields ".docx".
            // The value is stored in the shared field, not in a local variable.
            _fileType = filename.Substring(dotIndex, filename.Length - dotIndex);
            if (string.Equals(_fileType, ".jpeg", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".jpg", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".png", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".bmp", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".pdf", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".doc", StringComparison.OrdinalIgnoreCase)
                || string.Equals(_fileType, ".docx", StringComparison.OrdinalIgnoreCase))
            {
                AddNewDiplomaForCloud(filename);
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(Localize.GetString("res_cand_profile_uploadCV_HeadingLabel"), Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), "OK");
                });
                return;
            }
        }

        /// <summary>
        /// In the Profile and JobCompliance flows, UploadPhoto and UploadDiplomaName pages may sit
        /// between this page and its caller. They are removed first, so going back returns past
        /// them.
        /// </summary>
        async Task goBack()
        {
            if (_eventFlow == EventFlow.Profile || _eventFlow == EventFlow.JobCompliance)
            {
                var pages = new List<Page>();
                // Matching pages are collected first and removed in a second loop, so the
                // navigation stack is not changed while it is being enumerated.
                foreach (var page in Navigation.NavigationStack)
                {
                    if (page is DraveRel.Candidate.UI.Profile.Views.UploadPhoto || page is UploadDiplomaName)
                    {
                        pages.Add(page);
                    }

                }
                foreach (var page in pages)
                {
                    Navigation.RemovePage(page);
                }
            }

            await NavigateBackToPreviousPage();
        }

        /// <summary>
        /// Returns true on both paths, so the system never pops the page by itself. While an upload
        /// is running, back is ignored. Otherwise goBack is started without awaiting it, because
        /// this override is synchronous.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if(_vmObj.isCVUploading)
            {
                return true;
            }
            goBack();
            return true;
        }

        /// <summary>
        /// The tap parameter is the CVUrl that CreateDataTemplate stored on the thumbnail's
        /// recognizer. It is shown full size in an image popup.
        /// </summary>
        async Task ShowPopImage(object sender, EventArgs args)
        {
            string uri = ((TappedEventArgs)args).Parameter.ToString();
            ImagePopUp popupPage = new ImagePopUp(Localize.GetString("res_cand_profile_uploadCV_HeadingCurriculumLabel"), uri);
            await Navigation.PushPopupAsync(popupPage);
        }

        /// <summary>
        /// On Android, http or https URLs open in the document popup, and local paths are handed to
        /// the platform OpenDoc service. On other platforms every path goes to the document popup.
        /// The parameter is the CVUrl set in CreateWebViewTemplate.
        /// </summary>
        async Task ShowPopWebView(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                string uri = ((TappedEventArgs)args).Parameter.ToString();
                if (uri.ToLower().Contains("http://") || uri.ToLower().Contains("https://"))
                {
                    DocumentPopUp popupPage = new DocumentPopUp(Localize.GetString("CV Preview"), uri);
                    await Navigation.PushPopupAsync(popupPage);
                }
                else
                {
                    DependencyService.Get<ICompressImage>().OpenDoc(uri);
                }
            }
            else
            {
                string uri = ((TappedEventArgs)args).Parameter.ToString();
                DocumentPopUp popupPage = new DocumentPopUp(Localize.GetString("CV Preview"), uri);
                await Navigation.PushPopupAsync(popupPage);
            }
        }

        /// <summary>
        /// Runs on every OnAppearing. On Android it restores the button height and the close icon,
        /// because OnDisappearing clears the view model's images on that platform.
        /// </summary>
        void LoadingEvents()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                can_profile_uploadCV_uploadButton.HeightRequest = 58;
                SetImages();
            }
        }

        /// <summary>
        /// Profile and JobCompliance flows show a chevron image as the close button. Every other
        /// flow shows a white glyph of size 30 drawn from the Material icon font resource.
        /// </summary>
        void SetImages()
        {
            if (_eventFlow == EventFlow.Profile || _eventFlow == EventFlow.JobCompliance)
            {
                _vmObj.Crossbutton = "chevron.png";
            }
            else
            {
                _vmObj.Crossbutton = new FontImageSource
                {
                    Glyph = "\ue5cd",
                    Color = Color.White,
                    FontFamily = (string)Resource.GetFont("MaterialFontFamily"),
                    Size = 30
                };
            }
        }

        /// <summary>
        /// Android only: the camera icon, close icon and header tab images are released from the
        /// view model when the page is hidden.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                _vmObj.CameraIcon = null;
                _vmObj.Crossbutton = null;
                _vmObj.NewHeaderTab = null;
            }
        }

        /// <summary>
        /// Sets isCVUploading, which OnBackButtonPressed checks, starts the spinner and shows the
        /// freezing overlay, then disables the main grid. A tap recognizer with no handler is
        /// attached to the overlay, and HideLoading clears it again.
        /// </summary>
        void ShowLoading()
        {
            _vmObj.isCVUploading = true;
            can_profile_uploadCV_loading.IsRunning = true;
            can_profile_uploadCV_loading.IsVisible = true;
            can_profile_uploadCV_loading.IsEnabled = true;
            can_profile_uploadCV_freezing.IsVisible = true;
            can_profile_uploadCV_freezing.IsEnabled = false;
            var tgr = new TapGestureRecognizer();
            can_profile_uploadCV_freezing.GestureRecognizers.Add(tgr);
            can_profile_uploadCV_mainGrid.IsEnabled = false;
        }

        /// <summary>
        /// Undoes everything ShowLoading did and re-evaluates the upload button from CVList.
        /// Calling it twice, as the pick paths do through AddNewDiploma and a finally block, leaves
        /// the same state.
        /// </summary>
        void HideLoading()
        {
            _vmObj.isCVUploading = false;
            can_profile_uploadCV_loading.IsRunning = false;
            can_profile_uploadCV_loading.IsVisible = false;
            can_profile_uploadCV_loading.IsEnabled = false;
            can_profile_uploadCV_freezing.IsVisible = false;
            can_profile_uploadCV_freezing.GestureRecognizers.Clear();
            can_profile_uploadCV_mainGrid.IsEnabled = true;

            EnableDisableCameraSeletion();
        }

        /// <summary>
        /// Shows the upload button and its label only while CVList is empty. From this page a user
        /// can therefore add a CV only after deleting the current one. For example, a count of 1
        /// hides both controls, and a count of 0 shows them.
        /// </summary>
        void EnableDisableCameraSeletion()
        {
            if (_vmObj.CVList.Count >= 1)
            {
                can_profile_uploadCV_uploadButton.IsVisible = false;
                can_profile_uploadCV_uploadIntialLabel.IsVisible = false;
            }
            else
            {
                can_profile_uploadCV_uploadButton.IsVisible = true;
                can_profile_uploadCV_uploadIntialLabel.IsVisible = true;
            }
        }

        async void Handle_ClickedUpload(object sender, EventArgs e)
        {
            await ChooseOption();
        }

        /// <summary>
        /// Offers three choices: camera, gallery or cloud. Cancel, or any reply that matches none
        /// of the three texts, does nothing. The guard flag is reset on both the normal path and
        /// the exception path, so a failure does not block the sheet from opening later.
        /// </summary>
        public async Task ChooseOption()
        {
            try
            {
                #region ActionButtons
                var takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn", string.Empty);
                var chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn", string.Empty);
                var cloud = Localize.GetString("res_cand_profile_uploadCV_FromCloud", string.Empty);
                #endregion
                if (!_actionSheetPresented)
                {
                    _actionSheetPresented = true;
                    var action = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn", string.Empty), null, takePhoto, chooseFromGallery, cloud);
                    if (action != null)
                    {
                        if (action.Equals(takePhoto))
                        {
                            await TakePhoto();
                        }
                        else if (action.Equals(chooseFromGallery))
                        {
                            await ChoosePhoto();
                        }
                        else if (action.Equals(cloud))
                        {
                            // The cloud choice needs storage permission. It is requested only when
                            // not already granted, and the cloud button is selected only when the
                            // final status is Granted.
                            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                            if (status != PermissionStatus.Granted)
                            {
                                var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                                //Best practice to always check that the key exists
                                if (results.ContainsKey(Permission.Storage))
                                    status = results[Permission.Storage];
                            }
                            if (status == PermissionStatus.Granted)
                            {
                                cloudButton.Selected = true;
                            }
                        }
                    }
                    _actionSheetPresented = false;
                }
            }
            catch (Exception ex)
            {
                _actionSheetPresented = false;
                Core.Logger.Log("UploadDiplomas", ex);
            }
        }

        /// <summary>
        /// The loading overlay goes up before the camera opens, and finally takes it down on every
        /// exit. A null result shows the camera permission message, and the early return still
        /// passes through finally.
        /// </summary>
        async Task TakePhoto()
        {
            ShowLoading();
            try
            {
                _diploma = await CameraHelper.TakePhoto("CV.jpeg", "Sample", true);
                if (_diploma == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocamPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }

                AddNewDiploma();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("CV Take photo", ex);
            }
            finally
            {
                HideLoading();
            }
        }

        /// <summary>
        /// Same pattern as TakePhoto but uses the gallery, and a null result shows the gallery
        /// permission message instead.
        /// </summary>
        async Task ChoosePhoto()
        {
            ShowLoading();

            try
            {
                _diploma = await CameraHelper.ChoosePhoto();
                if (_diploma == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nogalPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }

                AddNewDiploma();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("CV Pick Photo", ex);
            }
            finally
            {
                HideLoading();
            }
        }

        /// <summary>
        /// Turns the picked photo into a local CV entry. CVCode is the list count plus one, taken
        /// before any replacement. With an empty list the code is "1" and the image is saved as
        /// "CV1.jpeg". With one existing entry the code is "2", and the old entry is then removed.
        /// The image is compressed with an exif value of "0", and the saved path serves as both URL
        /// and thumbnail.
        /// </summary>
        void AddNewDiploma()
        {
            System.IO.Stream stream = null;
            try
            {
                CV cundiplomaList = new CV();
                int count = _vmObj.CVList.Count;
                cundiplomaList.CVCode = (count + 1).ToString();
                stream = _diploma.GetStream();
                int exif = 0;
                byte[] resizedUploadedImage = DependencyService.Get<ICompressImage>().CompressUploadedImageWithExif(stream, "CV", exif.ToString());
                cundiplomaList.CVUrl = DependencyService.Get<IsaveToDisk>().SaveImageToDisk("CV" + cundiplomaList.CVCode + ".jpeg", resizedUploadedImage);
                cundiplomaList.CVThumbnailUrl = cundiplomaList.CVUrl;
                cundiplomaList.FromServer = false;
                cundiplomaList.InServer = false;
                cundiplomaList.documentType = MediaType.Image;
                // An empty FilePath marks a camera or gallery entry. UpLoadCurriculumVitae then
                // reads "CV" + CVCode + _fileType, and setting _fileType to ".jpeg" on the next
                // line makes that name match the file saved above.
                cundiplomaList.FilePath = "";
                _fileType = ".jpeg";
                // Only one CV is held at a time. An existing entry and its first row are removed
                // before the new one is appended, so CVList and the rows stay in the same order.
                if (_vmObj.CVList.Count == 1)
                {
                    _vmObj.CVList.RemoveAt(0);
                    can_profile_uploadCV_DynamicContent.Children.RemoveAt(0);
                }
                _vmObj.CVList.Add(cundiplomaList);
                can_profile_uploadCV_DynamicContent.Children.Add(CreateDataTemplate(cundiplomaList));
                HideLoading();
                cand_profile_uploadCV_submitBtn.IsEnabled = true;
                EnableDisableCameraSeletion();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadDiplomas", ex);
                HideLoading();
                Task.Run(async () =>
                {
                    await NavigateBackToPreviousPage();
                });
            }
            finally
            {
                // The photo stream is released whether or not the entry was built.
                stream?.Dispose();
                // _diploma is disposed and set to null, so the OnAppearing check on _diploma
                // does not see an already handled file.
                _diploma?.Dispose();
                _diploma = null;
            }
           
        }

        /// <summary>
        /// Builds an entry for a file from the cloud button. The same string is used as URL,
        /// thumbnail and FilePath. A non-empty FilePath later tells the upload to read the file by
        /// its name instead of the "CV" + code naming. The extension is taken again from the string
        /// to choose the media type and the row template.
        /// </summary>
        void AddNewDiplomaForCloud(string file)
        {
            try
            {
                ShowLoading();
                CV cundiplomaList = new CV();
                int count = _vmObj.CVList.Count;
                cundiplomaList.CVCode = (count + 1).ToString();
                cundiplomaList.CVUrl = file;
                cundiplomaList.CVThumbnailUrl = file;
                cundiplomaList.FromServer = false;
                cundiplomaList.InServer = false;
                cundiplomaList.FilePath = file;

                // An existing entry is replaced in CVList. Its row is removed only when the
                // container holds more than one child.
                if (_vmObj.CVList.Count == 1)
                {
                    _vmObj.CVList.RemoveAt(0);
                    if (can_profile_uploadCV_DynamicContent.Children.Count > 1)
                        can_profile_uploadCV_DynamicContent.Children.RemoveAt(0);
                }
                _vmObj.CVList.Add(cundiplomaList);
                int dotIndex = cundiplomaList.CVUrl.LastIndexOf('.');
                _fileType = cundiplomaList.CVUrl.Substring(dotIndex, cundiplomaList.CVUrl.Length - dotIndex);
                // IcloudFileDetails has already limited the extension to these seven types, so one
                // of the three branches adds a row. Images get the thumbnail template, and PDF and
                // Word files get the icon template.
                if (string.Equals(_fileType, ".jpeg", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(_fileType, ".jpg", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(_fileType, ".png", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(_fileType, ".bmp", StringComparison.OrdinalIgnoreCase))
                {
                    cundiplomaList.documentType = MediaType.Image;
                    can_profile_uploadCV_DynamicContent.Children.Add(CreateDataTemplate(cundiplomaList));
                }
                else if (string.Equals(_fileType, ".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    cundiplomaList.documentType = MediaType.Pdf;
                    can_profile_uploadCV_DynamicContent.Children.Add(CreateWebViewTemplate(cundiplomaList));
                }
                else if (string.Equals(_fileType, ".doc", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(_fileType, ".docx", StringComparison.OrdinalIgnoreCase))
                {
                    cundiplomaList.documentType = MediaType.WordDocument;
                    can_profile_uploadCV_DynamicContent.Children.Add(CreateWebViewTemplate(cundiplomaList));
                }
                HideLoading();
                cand_profile_uploadCV_submitBtn.IsEnabled = true;
                EnableDisableCameraSeletion();
            }
            catch (Exception ex)
            {
                // Failure handling matches AddNewDiploma: the error is logged, the overlay is
                // hidden and the page navigates back from a background task.
                Core.Logger.Log("UploadCV", ex);
                HideLoading();
                Task.Run(async () => {
                    await NavigateBackToPreviousPage();
                });
            }
        }

        /// <summary>
        /// When the view model asks for a warning and the profile is already verified, the user
        /// must confirm the change first. Answering "No" cancels the upload.
        /// </summary>
        async void Handle_ClickedSave(object sender, EventArgs e)
        {
            bool isExecutable = true;
            if (_vmObj.ProfileUnverified_AlertMessage_CvUpdate && _vmObj.GetProfileIsVerified())
            {
                var answer = await DisplayAlert(string.Empty, Localize.GetString("res_cand_personalDetailsChange_alertMessage"), "Yes", "No");
                if (!answer)
                {
                    isExecutable = false;
                }
            }
            if (isExecutable)
            {
                await UpLoadCurriculumVitae();
            }
        }

        /// <summary>
        /// Uploads the first CV entry if it is not yet on the server, then navigates depending on
        /// the flow and the pending documents. Afterwards it refetches the server list and redraws
        /// the rows. grid starts as an empty Grid, so the catch blocks can re-add the delete icon
        /// even when CVList was empty.
        /// </summary>
        async Task UpLoadCurriculumVitae()
        {
            var startTime = DateTime.Now;
            Grid grid = new Grid();
            try
            {
                ShowLoading();
                cand_profile_uploadCV_submitBtn.IsEnabled = false;
                if (_vmObj.CVList.Count > 0)
                {
                    CV file = _vmObj.CVList[0];
                    // Row 0 belongs to CVList[0]. Its trash icon is removed while the upload runs,
                    // so the entry cannot be deleted mid-upload.
                    grid = (can_profile_uploadCV_DynamicContent.Children.ElementAt(0) as Grid);
                    grid.Children.Remove(_deleteImage);
                    // An entry already marked InServer is not sent again. Control goes straight to
                    // the navigation and refresh steps.
                    if (!file.InServer)
                    {
                        Document document = new Document();
                        DocumentPage documentPage = new DocumentPage();
                        document.documentType = DocumentType.Resume.ToString();
                        documentPage.documentPageAttributesList = new Dictionary<string, string>();
                        documentPage.documentPageAttributesList.Add("extension", _fileType);
                        // Camera and gallery entries have an empty FilePath and are read back by
                        // the name AddNewDiploma saved, for example "CV1.jpeg". Such entries are
                        // always sent as Image.
                        if (file.FilePath == "")
                        {
                            documentPage.content = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk("CV" + file.CVCode + _fileType);
                            document.mediaType = MediaType.Image.ToString();
                        }
                        else
                        {
                            // Takes the part after the last slash, so "/storage/docs/cv.pdf" gives
                            // "cv.pdf". With no slash, LastIndexOf returns -1 and the whole string
                            // is used.
                            int dotIndex = file.FilePath.LastIndexOf("/");
                            string fileName = file.FilePath.Substring(dotIndex + 1, file.FilePath.Length - dotIndex - 1);

                            if (string.Equals(_fileType, ".pdf", StringComparison.OrdinalIgnoreCase))
                            {
                                document.mediaType = MediaType.Pdf.ToString();
                            }
                            else if (string.Equals(_fileType, ".doc", StringComparison.OrdinalIgnoreCase)
                                || string.Equals(_fileType, ".docx", StringComparison.OrdinalIgnoreCase))
                            {
                                document.mediaType = MediaType.WordDocument.ToString();
                            }
                            else
                            {
                                document.mediaType = MediaType.Image.ToString();
                            }
                            // Android reads the picked document through ReadCVfromLocalDisk, and
                            // other platforms use ReadImageTFromDisk, both by the bare file name.
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                documentPage.content = DependencyService.Get<IsaveToDisk>().ReadCVfromLocalDisk(fileName);
                            }
                            else
                            {
                                documentPage.content = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk(fileName);
                            }
                        }
                        document.documentPages = new List<DocumentPage>();
                        document.documentPages.Add(documentPage);
                        DocumentRequest documentRequest = new DocumentRequest
                        {
                            document = document
                        };
                        // The entry is marked InServer only after the upload call returns. If the
                        // call throws, the entry stays local and the catch blocks re-enable
                        // submit.
                        await _vmObj.UploadCurriculumVitae(documentRequest, file.CVUrl);
                        _vmObj.CVList.Where(t => t == file).FirstOrDefault().InServer = true;
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            // After a successful upload, the file named "data" plus the extension
                            // is deleted. Android also deletes it from its CV-specific location.
                            DependencyService.Get<IsaveToDisk>().DeleteCVfromLocalDisk("data" + _fileType);
                        }
                        DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("data" + _fileType);
                    }
                }
                // The rows are cleared here and rebuilt at the end from the refreshed server list.
                can_profile_uploadCV_DynamicContent.Children.Clear();
                if (_eventFlow == EventFlow.Profile || _eventFlow == EventFlow.JobCompliance)
                {
                    // Remembers the resume tag the user came from, if the pending list has one
                    // marked Tapped.
                    _currentApplicableDoc = _documentsRequiredForJob != null && _documentsRequiredForJob.Count > 0 ? _documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadResume && X.Tapped) : null;
                    // NavigatetoDocumentPage returns true once it has pushed the next document
                    // page, and then this method does no navigation of its own. When it returns
                    // false, Profile and JobCompliance go to compliance. In the Profile flow, the
                    // page applies for the job first when the document is mandatory for applying.
                    if (!await NavigatetoDocumentPage())
                    {
                        if (_eventFlow == EventFlow.Profile)
                        {
                            if (_vmObj.IsDocumentMandatoryForJobApply())
                            {
                                await ApplyForJob();
                                global::Core.Common.LogTimeTakenEndToEnd("Upload Cv and Apply", startTime);
                            }
                            else
                            {
                                if (_currentApplicableDoc != null)
                                {
                                    _vmObj.UpdateDocumentTagStatus(_currentApplicableDoc);
                                }
                                await NavigateToNextPage(new CandidateJobCompliance(EventFlow.Profile));
                            }
                        }
                        else
                        {
                            if (_currentApplicableDoc != null)
                            {
                                _vmObj.UpdateDocumentTagStatus(_currentApplicableDoc);
                            }
                            await NavigateToNextPage(new CandidateJobCompliance(EventFlow.JobCompliance));
                        }
                    }
                }

                // These steps run after any navigation above. They update the candidate tag,
                // refetch CVList and rebuild the rows. The template is chosen from the last picked
                // _fileType and applied to every item, while OnAppearing chooses by each item's
                // documentType.
                _vmObj.UpdateDocumentCandidateTagStatus();

                can_profile_uploadCV_DynamicContent.Children.Clear();
                View view = null;
                await _vmObj.GetCvList();
                foreach (var item in _vmObj.CVList)
                {
                    if (_fileType == ".pdf" || _fileType == ".doc" || _fileType == ".docx")
                    {
                        view = CreateWebViewTemplate(item);
                    }
                    else
                    {
                        view = CreateDataTemplate(item);
                    }            
                    can_profile_uploadCV_DynamicContent.Children.Add(view);
                }
                EnableDisableCameraSeletion();
                // Submit is disabled after success because no local entry is pending any more.
                cand_profile_uploadCV_submitBtn.IsEnabled = false;
                HideLoading();
                global::Core.Common.LogTimeTakenEndToEnd("Upload CV", startTime);
            }
            catch (ApplyJobException ex)
            {
                Core.Logger.Log("JobListing", ex);
                await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel", string.Empty), ex.Message, Localize.GetString("res_cand_ok", string.Empty));
                HideLoading();
            }
            catch (NoCertificateException ex)
            {
                cand_profile_uploadCV_submitBtn.IsEnabled = true;
                Core.Logger.Log("UploadCV", ex);
                await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel", string.Empty), ex.Message, Localize.GetString("res_cand_ok", string.Empty));
                HideLoading();
                grid.Children.Add(_deleteImage);
            }
            catch (Exception ex)
            {
                cand_profile_uploadCV_submitBtn.IsEnabled = true;
                Core.Logger.Log("UploadCV", ex);
                HideLoading();
                await HandleExceptionAlert(ex);
                grid.Children.Add(_deleteImage);
            }
        }

        /// <summary>
        /// Drops the tag from the pending list shared with later pages and reports its new status
        /// through the view model.
        /// </summary>
        void UpdateDocumentStatus(ApplicableTagModel currentApplicableDoc)
        {
            _documentsRequiredForJob.Remove(currentApplicableDoc);
            _vmObj.UpdateDocumentTagStatus(currentApplicableDoc);
        }

        /// <summary>
        /// Returns false when the pending list is null or empty, or when it holds neither a
        /// certificate tag nor a photo tag. A certificate tag takes priority over a photo tag. For
        /// example, with a tapped resume tag and a photo tag, the resume tag is removed, the photo
        /// tag is marked Tapped, UploadPhoto is pushed with the list, and the method returns true.
        /// </summary>
        async Task<bool> NavigatetoDocumentPage()
        {
            if (_documentsRequiredForJob != null && _documentsRequiredForJob.Count > 0)
            {
                _currentApplicableDoc = _documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadResume && X.Tapped);
                if (_currentApplicableDoc != null)
                {
                    UpdateDocumentStatus(_currentApplicableDoc);
                }

                if (_documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadCertificate) != null)
                {
                    _documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadCertificate).Tapped = true;
                    await Navigation.PushAsync(new UploadDiplomaName(_eventFlow, _documentsRequiredForJob));
                    return true;

                }
                else if (_documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadPhoto) != null)
                {
                    _documentsRequiredForJob.Find(X => X.TagType == WorkFlowStepType.UploadPhoto).Tapped = true;
                    await Navigation.PushAsync(new DraveRel.Candidate.UI.Profile.Views.UploadPhoto(_eventFlow, _documentsRequiredForJob));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies for the job through the view model and then branches. When compliance is
        /// required, ShouldNavigateToComplaince decides between the compliance page and the
        /// completion page. Otherwise, verificationRequired leads to the waiting page, and anything
        /// else goes to the completion page. Exceptions propagate to UpLoadCurriculumVitae, whose
        /// catch blocks hide the overlay.
        /// </summary>
        async Task ApplyForJob()
        {
            ShowLoading();
            AppliedOfferDetails _appliedOfferDetails = await _vmObj.ApplyJobOffer();
            if (_vmObj.IsComplianceRequired())
            {
                if (!_vmObj.ShouldNavigateToComplaince())
                {
                    await NavigateToNextPage(new CandidateJobCompliance(EventFlow.Profile));
                }
                else
                {
                    await NavigateToNextPage(new ApplyOfferComplete());
                }
            }
            else if (_appliedOfferDetails.verificationRequired == true)
            {
                await NavigateToNextPage(new WaitTillVerification(JobOfferCompleteFlow.ApplyJob));
            }
            else
            {
                await NavigateToNextPage(new ApplyOfferComplete());
            }
            HideLoading();
        }

        /// <summary>
        /// Builds a 70-high row on a 3 by 6 star grid. Column 1 holds the thumbnail and spinner,
        /// column 2 the tick, column 3 the label and column 4 the trash icon. The dashed frame
        /// spans the whole grid. The row's trash icon is also stored in _deleteImage, replacing the
        /// previous one.
        /// </summary>
        public View CreateDataTemplate(CV list)
        {
            Grid datatTemplateResumeGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0, 0, 0, 2),
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        // The star row heights are 0.05, 0.90 and 0.05, so the middle row holding
                        // the content takes 90 percent of the 70 units.
                        Height = new GridLength(0.05,GridUnitType.Star)
                    },
                    new RowDefinition
                    {
                        Height = new GridLength (0.90,GridUnitType.Star)
                    },
                    new RowDefinition
                    {
                        Height = new GridLength (0.05,GridUnitType.Star)
                    }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        // The star column widths are 0.05, 0.18, 0.07, 0.54, 0.08 and 0.05, which
                        // add up to 1. The label column therefore gets 54 percent of the width.
                        Width = new GridLength (0.05,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.18,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.07,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.54,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.08,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.05,GridUnitType.Star)
                    }
                }
            };
            ///Uploaded List Frame
            DashedFrame dashedFrame = new DashedFrame();

            Image image = new Image // Uploaded Thumbnail
            {
                HeightRequest = 15,
                WidthRequest = 15
            };

            ActivityIndicator indicator = new ActivityIndicator()
            {
                Color = Color.Blue,
                InputTransparent = true
            };

            CustomLabelBold bufferLabel = new CustomLabelBold
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
            };

            _deleteImage = new IconView()
            {
                Source = "trash.svg",
                HeightRequest = 20,
                WidthRequest = 20,
                Size = 20,

                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // The delete tap carries the entry's CVCode, which DeleteCV uses to find the entry in
            // CVList.
            TapGestureRecognizer deleteTgr = new TapGestureRecognizer();
            deleteTgr.CommandParameter = list.CVCode;
            deleteTgr.Tapped += async (s, e) =>
            {
                await DeleteCV(s, e);
            };

            _deleteImage.GestureRecognizers.Add(deleteTgr);

            // Remote URLs load the thumbnail through a cached UriImageSource, and the spinner is
            // bound to the image's IsLoading. Local paths load from file, and the entry is marked
            // as not coming from the server.
            if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
            {
                if (!string.IsNullOrEmpty(list.CVThumbnailUrl))
                {
                    Uri imgUri;
                    Uri.TryCreate(list.CVThumbnailUrl, UriKind.Absolute, out imgUri);

                    var getImageUrisTask = Task.Factory.StartNew(() => new UriImageSource { Uri = imgUri, CachingEnabled = true });
                    image.Source = Task.Run(async () => await getImageUrisTask).Result;
                    indicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                    indicator.BindingContext = image;
                }
            }
            else
            {
                image.Source = ImageSource.FromFile(list.CVThumbnailUrl);
                list.FromServer = false;
            }
            // Entries already on the server get a green tick in column 2 and the uploaded label
            // text.
            if (list.InServer)
            {
                var tick = new TickIcon(Colors.SelectedRadioGreen, "\ue86c", IconSize);
                datatTemplateResumeGrid.Children.Add(tick, 2, 1);
                bufferLabel.Text = Localize.GetString("res_cand_profile_uploadCV_uploadedCVLabel");
            }
            // Tapping the thumbnail opens it in the image popup, using the entry's CVUrl.
            var tapGestureRecognizerImage = new TapGestureRecognizer();
            tapGestureRecognizerImage.CommandParameter = list.CVUrl;
            tapGestureRecognizerImage.Tapped += async (s, e) => {
                await ShowPopImage(s, e);
            };
            image.GestureRecognizers.Add(tapGestureRecognizerImage);

            // Children.Add with four numbers spans columns 0 to 6 and rows 0 to 3, which is the
            // whole grid. The two-number form places a view at column 1, row 1.
            datatTemplateResumeGrid.Children.Add(dashedFrame, 0, 6, 0, 3);
            datatTemplateResumeGrid.Children.Add(image, 1, 1);
            datatTemplateResumeGrid.Children.Add(indicator, 1, 1); //indicator
            datatTemplateResumeGrid.Children.Add(bufferLabel, 3, 1);
            datatTemplateResumeGrid.Children.Add(_deleteImage, 4, 1);
            return datatTemplateResumeGrid;
        }
        /// <summary>
        /// Same row layout as CreateDataTemplate, but for PDF and Word entries. It shows a document
        /// icon and a transparent tap area that opens ShowPopWebView. This row's trash icon also
        /// replaces the one held in _deleteImage.
        /// </summary>
        public View CreateWebViewTemplate(CV list)
        {
            Grid datatTemplateResumeGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0, 0, 0, 2),
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = new GridLength(0.05,GridUnitType.Star)
                    },
                    new RowDefinition
                    {
                        Height = new GridLength (0.90,GridUnitType.Star)
                    },
                    new RowDefinition
                    {
                        Height = new GridLength (0.05,GridUnitType.Star)
                    }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.05,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.18,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.07,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.54,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.08,GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (0.05,GridUnitType.Star)
                    }
                }
            };
            ///Uploaded List Frame
            DashedFrame dashedFrame = new DashedFrame();
            Image pdfImage=null;
            pdfImage = new Image // Uploaded Thumbnail
            {
                HeightRequest = 13,
                WidthRequest = 13
            };
            WebView webimage = new WebView // Uploaded Thumbnail
            {
                HeightRequest = 13,
                WidthRequest = 13
            };

            ActivityIndicator pdfIndicator = new ActivityIndicator()
            {
                Color = Color.Blue,
                InputTransparent = true
            };

            CustomLabelBold bufferLabel = new CustomLabelBold
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
            };

            _deleteImage = new IconView()
            {
                Source = "trash.svg",
                HeightRequest = 20,
                WidthRequest = 20,
                Size = 20,

                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            TapGestureRecognizer deleteTgr = new TapGestureRecognizer();
            deleteTgr.CommandParameter = list.CVCode;
            deleteTgr.Tapped += async (s, e) =>
            {
                await DeleteCV(s, e);
            };

            _deleteImage.GestureRecognizers.Add(deleteTgr);
            
            // A documentType of 0, the enum's default value, takes this branch too, but then
            // neither icon is set. Word entries get the Word icon and PDF entries the PDF icon.
            if (list.documentType == MediaType.Pdf || list.documentType == MediaType.WordDocument ||list.documentType==0)
            {
                if (list.documentType == MediaType.WordDocument)
                {
                    pdfImage.Source = "wordDocIcon.png";
                }
                if (list.documentType == MediaType.Pdf)
                {
                    pdfImage.Source = "pdficons.png";
                }
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                {
                    Uri imgUri;
                    Uri.TryCreate(list.CVUrl, UriKind.Absolute, out imgUri);

                    var getImageUrisTask = Task.Factory.StartNew(() => new UriImageSource { Uri = imgUri, CachingEnabled = true });
                    pdfIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                    pdfIndicator.BindingContext = webimage;
                }
                else
                {
                    list.FromServer = false;
                }
            }
            else
            {
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                {
                    webimage.Source = "cameraicon.png";
                }
                else
                {
                    webimage.Source = "cameraicon.png";
                    list.FromServer = false;
                }
            }
            // A tick and the uploaded label mark entries that are already on the server, as in the
            // image row.
            if (list.InServer)
            {
                var tick = new TickIcon(Colors.SelectedRadioGreen, "\ue86c", IconSize);
                datatTemplateResumeGrid.Children.Add(tick, 2, 1);
                bufferLabel.Text = Localize.GetString("res_cand_profile_uploadCV_uploadedCVLabel");
            }

            // The tap area is added after the icon and spinner in the same cell, so it lies on top
            // and receives the tap that opens the document.
            Grid IconClickGrid = new Grid();
            var nameTapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = list.CVUrl
            };

            nameTapGestureRecognizer.Tapped += async (s, e) => {
                await ShowPopWebView(s, e);
            };

            IconClickGrid.GestureRecognizers.Add(nameTapGestureRecognizer);

            datatTemplateResumeGrid.Children.Add(dashedFrame, 0, 6, 0, 3);
            datatTemplateResumeGrid.Children.Add(pdfImage, 1, 1);
            datatTemplateResumeGrid.Children.Add(pdfIndicator,  1, 1); //indicator
            datatTemplateResumeGrid.Children.Add(IconClickGrid, 1, 1);
            datatTemplateResumeGrid.Children.Add(bufferLabel, 3, 1);
            datatTemplateResumeGrid.Children.Add(_deleteImage, 4, 1);
            return datatTemplateResumeGrid;
        }

        /// <summary>
        /// Shows the overlay, then asks for confirmation under the same verified-profile rule as
        /// saving. The entry is found by the CVCode in the tap parameter. Server copies are deleted
        /// using CVPrevUrl and the candidateId setting. The entry is then removed from CVList, all
        /// rows are cleared and submit is disabled, and EnableDisableCameraSeletion shows the
        /// upload button again once the list is empty.
        /// </summary>
        async Task DeleteCV(object s, EventArgs e)
        {
            try
            {
                ShowLoading();
                bool isExecutable = true;
                if (_vmObj.ProfileUnverified_AlertMessage_CvUpdate && _vmObj.GetProfileIsVerified())
                {
                    var answer = await DisplayAlert(string.Empty, Localize.GetString("res_cand_personalDetailsChange_alertMessage"), "Yes", "No");
                    if (!answer)
                    {
                        isExecutable = false;
                    }
                }
                if (isExecutable)
                {
                    can_profile_uploadCV_loading.IsRunning = true;
                    TappedEventArgs tapped = e as TappedEventArgs;
                    var para = tapped.Parameter.ToString();
                    var file = _vmObj.CVList.Where(t => t.CVCode == para).FirstOrDefault();
                    if (file.InServer)
                    {
                        DeleteDocument deleteDocumentRequest = new DeleteDocument()
                        {
                            documentUrl = file.CVPrevUrl,
                            CandidateId = Helpers.Settings.getSettings("candidateId")
                        };
                        await _vmObj.DeleteCurriculumVitae(deleteDocumentRequest, file.CVPrevUrl);
                    }
                    _vmObj.CVList.Remove(file);
                    can_profile_uploadCV_DynamicContent.Children.Clear();
                    _vmObj.UpdateDocumentCandidateTagStatus();
                    cand_profile_uploadCV_submitBtn.IsEnabled = false;
                    EnableDisableCameraSeletion();
                }
                // Runs on both the confirm and the decline path, so declining still removes the
                // overlay.
                HideLoading();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadCV",ex);
                HideLoading();
                await HandleExceptionAlert(ex);
            }
        }
        /// <summary>
        /// Only the first appearance fetches CVList and rebuilds the rows on the main thread. Each
        /// entry gets the thumbnail template when its documentType is Image and the icon template
        /// otherwise. Submit is enabled only while some entry is not yet InServer. Later
        /// appearances only reapply the Android layout.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                LoadingEvents();
                if (_firstLoading)
                {
                    if (_isFromJobApplyScreen)
                    {
                        HeadingValue = Localize.GetString("res_cand_profile_uploadCV_HeadingLabel");
                        cand_profile_uploadCV_submitBtn.Text = Localize.GetString("res_cand_profile_uploadCV_saveButtonLabel");
                        can_profile_uploadCV_Subheading.Text = Localize.GetString("res_cand_profile_uploadCV_yellowAlertLabel");
                        can_profile_uploadCV_Subheading.FontSize = 12;
                    }
                    _firstLoading = false;
                    ShowLoading();
                    await _vmObj.GetCvList();
                    Device.BeginInvokeOnMainThread(() =>
                        {
                            can_profile_uploadCV_DynamicContent.Children.Clear();
                            foreach (var item in _vmObj.CVList)
                            {
                                View view = null;
                                if (item.documentType == MediaType.Image)
                                {
                                    view = CreateDataTemplate(item);
                                }
                                else
                                {
                                    view = CreateWebViewTemplate(item);
                                }
                                can_profile_uploadCV_DynamicContent.Children.Add(view);
                            }
                            EnableDisableCameraSeletion();
                            HideLoading();
                            // Counts entries still waiting for upload. For example, a list holding
                            // only a server copy gives 0, which keeps submit disabled.
                            var isSubmitBtnEnabled = _vmObj.CVList.Where(t => !t.InServer).Count();
                            if(isSubmitBtnEnabled > 0)
                            {
                                cand_profile_uploadCV_submitBtn.IsEnabled = true;
                            }
                            else
                            {
                                cand_profile_uploadCV_submitBtn.IsEnabled = false;
                            }
                        });
                }
                // In the Profile flow, a photo still held in _diploma enables submit when the page
                // reappears.
                if (_eventFlow == EventFlow.Profile && _diploma != null)
                {
                    cand_profile_uploadCV_submitBtn.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                HideLoading();
                Core.Logger.Log("UploadIdCards",ex);
                Device.BeginInvokeOnMainThread(async () => {await HandleExceptionAlert(ex); });
            }
        }
    }
}
