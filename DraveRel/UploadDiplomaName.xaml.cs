/*
 * Lets a candidate attach one diploma or certificate file, from the camera, the gallery or a cloud
 * file, preview it, delete it, and upload it through UploadDiplomaVm. The EventFlow and the
 * optional list of job document tags decide which controls UpdateUI shows, which header is used,
 * and where the page goes after a successful upload. The chosen file becomes _vmObj.NewDiploma and
 * is drawn as a single row in the dynamic content area. _filePath and _fileType record where the
 * file came from, and UpLoadDiploma uses them to read the bytes back from disk. ShowLoading and
 * HideLoading wrap every long step, and OnBackButtonPressed checks the IsDiplomaUploading flag
 * they set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Utilities;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using CustomLabel = DraveRel.Core.CustomControls.CustomLabel;

namespace DraveRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadDiplomaName : BaseView
    {
        /// <summary>
        /// View model shared with the XAML bindings; every constructor except the parameterless one
        /// assigns it before UpdateUI runs, because UpdateUI and the handlers dereference it.
        /// </summary>
        private UploadDiplomaVm _vmObj;
        /// <summary>
        /// Photo from the camera or gallery; AddNewDiploma disposes it once the compressed copy has
        /// been written to disk.
        /// </summary>
        private MediaFile _diploma;
        /// <summary>
        /// True while a file row is shown; EnableSaveButton reads it.
        /// </summary>
        private bool _diplomaPresent;
        /// <summary>
        /// True while the certificate picker is open; PickerClick ignores taps until the picker's
        /// Unfocused handler sets it back to false.
        /// </summary>
        private bool _isPickerEnabled;
        /// <summary>
        /// Empty for camera and gallery captures, otherwise the cloud file path; UpLoadDiploma uses
        /// it to pick which disk read to do.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// Extension of the chosen file including the dot, such as ".pdf"; it decides the media
        /// type and the kind of row after upload.
        /// </summary>
        private string _fileType;
        private EventFlow _eventFlow;
        /// <summary>
        /// Delete icon of the most recently built row; each template call replaces it, and
        /// UpLoadDiploma removes it during an upload and puts it back on failure.
        /// </summary>
        private IconView _deleteImage;
        /// <summary>
        /// Stops a second action sheet from opening while one is already on screen.
        /// </summary>
        private bool _actionSheetPresented;
        /// <summary>
        /// Job document tags passed from page to page; NavigatetoDocumentPage removes entries from
        /// it and marks others Tapped, so every page in a job flow sees the same changes.
        /// </summary>
        private List<ApplicableTagModel> _documentRequiredForJob;
        private ApplicableTagModel _currentApplicableDoc;

        public UploadDiplomaName()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// The parameter shares the field's name, so the field is set through this. In this
        /// constructor _filePath starts empty, which marks a camera or gallery source.
        /// </summary>
        public UploadDiplomaName(EventFlow flow, List<ApplicableTagModel> _documentRequiredForJob = null)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = _vmObj = new UploadDiplomaVm(flow); ;
            this._documentRequiredForJob = _documentRequiredForJob;
            _filePath = string.Empty;
            _eventFlow = flow;
            UpdateUI();
            // The cloud file picker reports the chosen file name through this action, so cloud
            // files always enter through IcloudFileDetails.
            cloudButton.RegisterAction(data =>
            {
                IcloudFileDetails(data);
            });
        }

        /// <summary>
        /// The page is bound to the given view model before UpdateUI runs, so BindingContext, the
        /// visibility set by UpdateUI and the handlers all use that same object in the
        /// EventFlow.ProfileDiploma flow.
        /// </summary>
        public UploadDiplomaName(UploadDiplomaVm viewModelObject) : this()
        {
            BindingContext = _vmObj = viewModelObject;
            _filePath = string.Empty;
            _eventFlow = EventFlow.ProfileDiploma;
            UpdateUI();
            cloudButton.RegisterAction(data =>
            {
                IcloudFileDetails(data);
            });
        }

        /// <summary>
        /// Visibility by flow: ProfileMenuDiploma shows only the picker. ProfileDiploma hides the
        /// name label and shows the picker grid only when state-level upload is available. Any
        /// other flow with state-level upload shows the name label and grid, hides the picker, and
        /// fills the name from the job's tags. Otherwise everything is hidden. The picker's
        /// visibility later decides whether Save needs a selected type.
        /// </summary>
        public void UpdateUI()
        {
            SetNavigationBarProperties();
            // Sets the Save caption from the pending job documents; the list may be null when the
            // view-model constructor was used.
            _vmObj.SetSaveButtonTextAccordingtoPendingDocs(_documentRequiredForJob);
            if (_eventFlow == EventFlow.ProfileMenuDiploma)
            {
                SetPickerVisibility(true);
                return;
            }
            if (_eventFlow == EventFlow.ProfileDiploma)
            {
                if (_vmObj.IsStateLevelCertificateUploadAvailable())
                {
                    cand_profile_uploadDiploma_diplomaName.IsVisible = false;
                    can_profile_uploadDiplomas_certificatetypePickerGrid.IsVisible = true;
                    SetPickerVisibility(true);
                }
                else
                {
                    cand_profile_uploadDiploma_diplomaName.IsVisible = false;
                    can_profile_uploadDiplomas_certificatetypePickerGrid.IsVisible = false;
                    SetPickerVisibility(false);
                }
                return;
            }
            if (_vmObj.IsStateLevelCertificateUploadAvailable())
            {
                cand_profile_uploadDiploma_diplomaName.IsVisible = true;
                can_profile_uploadDiplomas_certificatetypePickerGrid.IsVisible = true;
                SetPickerVisibility(false);
                SetDiplomaNameSelectedFromPicker();
                return;
            }
            cand_profile_uploadDiploma_diplomaName.IsVisible = false;
            can_profile_uploadDiplomas_certificatetypePickerGrid.IsVisible = false;
            SetPickerVisibility(false);
        }

        /// <summary>
        /// The picker, its drop-down arrow and the tap target that opens it are switched together,
        /// so a hidden picker can never be opened.
        /// </summary>
        private void SetPickerVisibility(bool isVisible)
        {
            cand_profile_uploadDiploma_certificatePicker.IsVisible = isVisible;
            cand_profile_picker_dropDownImage.IsVisible = isVisible;
            picker_click.IsEnabled = isVisible;
        }

        public void SetNavigationBarProperties()
        {
            LeftBarButtonImageSource = _vmObj.GetLeftBarButtonImageName(_eventFlow);
            // Handlers are attached on every call, so calling this method more than once attaches
            // more of them.
            LeftBarButton.Clicked += async (sender, e) =>
            {
                await goBack();
            };
            HeadingValue = _vmObj.GetHeaderName(_eventFlow, _documentRequiredForJob);
            // When the picker closes, the open flag is cleared and Save is rechecked, because a
            // certificate type may just have been chosen.
            cand_profile_uploadDiploma_certificatePicker.Unfocused += (sender, e) =>
            {
                EnablePickers();
            };

        }

        /// <summary>
        /// The job tags give a document code, the view model maps it to an index in
        /// StateLevelDocumentsList, and that entry's name fills the label. A blank code or a
        /// negative index leaves the label and SelectedIndex as they were (for a blank code) or
        /// leaves the label unchanged (for a negative index).
        /// </summary>
        public void SetDiplomaNameSelectedFromPicker()
        {
            string certificateCode = _vmObj.GetDocumentCodeFromList(_documentRequiredForJob);
            if (!string.IsNullOrWhiteSpace(certificateCode))
            {
                _vmObj.SelectedIndex = _vmObj.GetIndexFromStateLevelDocumentsCode(certificateCode);
                if (_vmObj.SelectedIndex >= 0)
                {
                    cand_profile_uploadDiploma_diplomaName.Text = _vmObj.StateLevelDocumentsList[_vmObj.SelectedIndex].name;
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingEvents();
        }

        /// <summary>
        /// Accepts .jpeg, .jpg, .png, .bmp and .pdf in any letter case; for example "scan.v2.PDF"
        /// yields ".PDF" from the last dot and is accepted. A name with no dot, or any other
        /// extension, only shows the unsupported-type alert.
        /// </summary>
        private void IcloudFileDetails(string filename)
        {
            ShowLoading();
            int lastIndexOfDot = filename.LastIndexOf('.');
            if (lastIndexOfDot < 0)
            {
                // The alert is posted to the main thread because the cloud callback may arrive on
                // another thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel"), Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), "OK");
                });

            }
            else
            {
                _fileType = filename.Substring(lastIndexOfDot, filename.Length - lastIndexOfDot);
                if (string.Equals(_fileType, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".bmp", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    // A non-empty _filePath tells UpLoadDiploma to read the cloud file instead of
                    // the Diploma{code}.jpeg copy.
                    _filePath = filename;
                    AddNewDiplomaFromCloud(filename);
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel"), Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), "OK");
                    });
                }
            }
            HideLoading();
        }
        /// <summary>
        /// In the job flows, intermediate pages are removed before going back: the earliest
        /// UploadDiplomaName when more than one is on the stack (the stack lists the root first),
        /// and every UploadPhoto and UploadCV page, so one back step leaves the whole document
        /// sequence.
        /// </summary>
        private async Task goBack()
        {
            if (_eventFlow == EventFlow.JobApplyCertificates || _eventFlow == EventFlow.JobApplyDiploma)
            {
                List<Page> pagesToRemove = new List<Page>();
                IEnumerable<Page> items = (from item in Navigation.NavigationStack where item.GetType() == typeof(UploadDiplomaName) select item);
                if (items != null && items.Count() > 1)
                    pagesToRemove.Add(items.FirstOrDefault());
                foreach (Page item in Navigation.NavigationStack)
                    if (item is UploadPhoto || item is UploadCV)
                    {
                        pagesToRemove.Add(item);
                    }
                foreach (Page item in pagesToRemove)
                    Navigation.RemovePage(item);
            }
            // UpdateAvailable is cleared when nothing new was added or the new entry has no code,
            // so the previous page does not treat this visit as a change.
            if (_vmObj.NewDiploma != null)
            {
                if(_vmObj.NewDiploma.DiplomaCode == null)
                    _vmObj.UpdateAvailable = false;
            }
            else
                _vmObj.UpdateAvailable = false;
            await NavigateBackToPreviousPage();
        }
        /// <summary>
        /// Always returns true, so the system never pops the page itself; while an upload runs the
        /// press is ignored, otherwise goBack handles navigation and the tag state.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (_vmObj.IsDiplomaUploading)
                return true;
            goBack();
            return true;
        }

        /// <summary>
        /// Opens the picker only if it is not already open; DisablePickers marks it open before
        /// Focus so a second tap is ignored.
        /// </summary>
        public void PickerClick(object sender, EventArgs e)
        {
            if (!_isPickerEnabled)
            {
                DisablePickers();
                can_profile_uploadDiplomas_certificatetypePickerGrid.IsEnabled = true;
                cand_profile_uploadDiploma_certificatePicker.Focus();
            }
        }

        private void DisablePickers()
        {
            _isPickerEnabled = true;
        }

        private void EnablePickers()
        {
            _isPickerEnabled = false;
            EnableSaveButton();
        }

        /// <summary>
        /// The tapped image's URL is the gesture's CommandParameter, read through the Parameter
        /// property of the tap event arguments.
        /// </summary>
        async Task ShowPopImage(object sender, EventArgs args)
        {
            var uri = args.GetType().GetProperty("Parameter").GetValue(args, null).ToString();
            ImagePopUp popup = new ImagePopUp(Localize.GetString("res_cand_profile_Diploma"), uri);
            await Navigation.PushPopupAsync(popup);
        }

        /// <summary>
        /// On Android the document is handed to the platform service to open; other platforms show
        /// it in a popup page.
        /// </summary>
        async Task ShowPopWebView(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == "Android")
            {
                var pdfName = args.GetType().GetProperty("Parameter").GetValue(args, null).ToString();
                DependencyService.Get<ICompressImage>().OpenDoc(pdfName);
            }
            else
            {
                var pdfName = args.GetType().GetProperty("Parameter").GetValue(args, null).ToString();
                DocumentPopUp popup = new DocumentPopUp(Localize.GetString("CV Preview"), pdfName);
                await Navigation.PushPopupAsync(popup);
            }
        }

        /// <summary>
        /// Only the Android height of the upload button is changed; other platforms keep the XAML
        /// value.
        /// </summary>
        private void LoadingEvents()
        {
            if (Device.RuntimePlatform == "Android")
            {
                can_profile_uploadDiploma_uploadDiplomaButton.HeightRequest = 58;
            }
        }

        private async void Handle_ClickedUpload(object sender, EventArgs e)
        {
            await ChooseOption();
        }

        private async void Handle_ClickedGoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        /// <summary>
        /// Camera and gallery reset _filePath so the upload reads the compressed local copy. The
        /// cloud choice only selects cloudButton; the file arrives later through the action
        /// registered in the constructor. Cancel or dismissal matches none of the options and only
        /// resets the guard flag.
        /// </summary>
        public async Task ChooseOption()
        {
            try
            {
                var takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn", String.Empty);
                var chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn", String.Empty);
                var uploadFromCloud = Localize.GetString("res_can_profile_uploadDiplomasWithName_uploadpdf", String.Empty);
                if (!_actionSheetPresented)
                {
                    _actionSheetPresented = true;
                    var action = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn", String.Empty), null, takePhoto, chooseFromGallery, uploadFromCloud);
                    if (action != null)
                    {
                        if (action.Equals(takePhoto))
                        {
                            _filePath = "";
                            await TakePhoto();
                        }
                        else if (action.Equals(chooseFromGallery))
                        {
                            _filePath = "";
                            await ChoosePhoto();
                        }
                        else if (action.Equals(uploadFromCloud))
                        {
                            cloudButton.Selected = true;
                        }
                    }
                    _actionSheetPresented = false;
                }
            }
            catch (Exception ex)
            {
                _actionSheetPresented = false;
                Logger.Log("UploadDiplomas", ex);
            }
        }

        /// <summary>
        /// A null result is reported as a missing camera permission and ends early; the finally
        /// block still hides the loading overlay.
        /// </summary>
        private async Task TakePhoto()
        {
            ShowLoading();
            try
            {
                // "Diploma.jpeg" is the file name passed to the camera helper for the capture.
                _diploma = await CameraHelper.TakePhoto("Diploma.jpeg");
                if (_diploma == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocamPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }
                AddNewDiploma();
            }
            catch (Exception ex)
            {
                Logger.Log("Diploma Take photo", ex);
            }
            finally
            {
                HideLoading();
            }
        }

        /// <summary>
        /// Same flow as TakePhoto, with the gallery message when nothing is returned.
        /// </summary>
        private async Task ChoosePhoto()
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
                Logger.Log("Diploma Pick Photo", ex);
            }
            finally
            {
                HideLoading();
            }
        }

        /// <summary>
        /// Builds a local entry for a camera or gallery photo: compresses the stream, saves it as
        /// Diploma{code}.jpeg and shows one row. With two existing diplomas the code is "3" and the
        /// file is "Diploma3.jpeg"; UpLoadDiploma later reads the same name back from the code.
        /// </summary>
        private void AddNewDiploma()
        {
            Stream imagestream = null;
            try
            {
                int degressRotated = 0;
                DiplomaList file = new DiplomaList();
                int count = _vmObj.DiplomaList.Count;
                file.DiplomaCode = (count + 1).ToString();
                imagestream = _diploma.GetStream();
                // The rotation passed to the compressor is always "0" here.
                var buffer = DependencyService.Get<ICompressImage>().CompressUploadedImageWithExif(imagestream, "Diploma", degressRotated.ToString());
                file.DiplomaUrl = DependencyService.Get<IsaveToDisk>().SaveImageToDisk("Diploma" + file.DiplomaCode + ".jpeg", buffer);
                file.FromServer = false;
                file.InServer = false;
                file.DiplomaType = MediaType.Image;
                file.Extension = ".jpeg";
                // A local entry uses its disk path for the preview, the popup and the upload
                // source until the upload replaces DiplomaUrl with the server URL.
                file.PopupUrl = file.DiplomaUrl;
                file.ThumbnailUrl = file.DiplomaUrl;

                _fileType = ".jpeg";
                var view = CreateDataTemplate(file);
                can_profile_uploadDiplomasWithName_DynamicContent.Children.Add(view);

                HideLoading();
                _diplomaPresent = true;
                EnableSaveButton();
                _vmObj.NewDiploma = file;
                // Both upload controls are hidden, so only one file can be attached until
                // DeleteDiploma shows them again.
                can_profile_uploadDiploma_uploadDiplomaButton.IsVisible = false;
                can_profile_uploadDiploma_Upload.IsVisible = false;
            }
            catch (Exception ex)
            {
                Logger.Log("UploadDiplomas", ex);
                HideLoading();
                // On failure the page navigates back from a background task after logging the
                // error.
                Task.Run(async () =>
                {
                    await NavigateBackToPreviousPage();
                });
            }
            finally
            {
                // The stream and the media file are released whether saving succeeded or not.
                if (imagestream != null)
                    imagestream.Dispose();

                _diploma?.Dispose();
            }
        }

        /// <summary>
        /// Image extensions get an image row; anything else, which from IcloudFileDetails can only
        /// be .pdf, gets the document row with Extension ".pdf".
        /// </summary>
        private void AddNewDiplomaFromCloud(string file)
        {
            try
            {

                ShowLoading();
                DiplomaList list = new DiplomaList();
                int count = _vmObj.DiplomaList.Count;
                list.DiplomaCode = (count + 1).ToString();
                list.DiplomaUrl = file;
                list.FromServer = false;
                list.InServer = false;
                list.PopupUrl = file;
                list.ThumbnailUrl = file;
                // The extension is taken again from the last dot of the path, which
                // IcloudFileDetails has already checked.
                var lastIndexOfDot = list.DiplomaUrl.LastIndexOf('.');
                _fileType = list.DiplomaUrl.Substring(lastIndexOfDot, list.DiplomaUrl.Length - lastIndexOfDot);
                if (string.Equals(_fileType, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".bmp", StringComparison.OrdinalIgnoreCase))
                {
                    var view = CreateDataTemplate(list);
                    can_profile_uploadDiplomasWithName_DynamicContent.Children.Add(view);
                    list.Extension = _fileType;
                    list.DiplomaType = MediaType.Image;
                }
                else
                {
                    var view = CreateWebViewTemplate(list);
                    can_profile_uploadDiplomasWithName_DynamicContent.Children.Add(view);
                    list.Extension = ".pdf";
                    list.DiplomaType = MediaType.Pdf;
                }

                _diplomaPresent = true;
                EnableSaveButton();
                _vmObj.NewDiploma = list;
                HideLoading();
                can_profile_uploadDiploma_uploadDiplomaButton.IsVisible = false;
                can_profile_uploadDiploma_Upload.IsVisible = false;
            }
            catch (Exception e)
            {
                Logger.Log("UploadDiplomas", e);
                HideLoading();
                Task.Run(async () =>
                {
                    await NavigateBackToPreviousPage();
                });
            }

        }

        /// <summary>
        /// Builds one row: a dashed frame across all six columns and three rows, the preview and
        /// its spinner in column 1, the status label in column 3 and the delete icon in column 4.
        /// The star sizes give the middle row 90 percent of the 70-unit height.
        /// </summary>
        public View CreateDataTemplate(DiplomaList list)
        {
            Grid grid = new Grid();
            grid.HorizontalOptions = LayoutOptions.FillAndExpand;
            grid.HeightRequest = 70;
            grid.Padding = new Thickness(0, 0, 0, 2);
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.9, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.18, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

            DashedFrame dashframe = new DashedFrame();
            Image imagePreview = new Image
            {
                HeightRequest = 15,
                WidthRequest = 15
            };
            var loading = new ActivityIndicator
            {
                Color = Color.Blue,
                InputTransparent = true
            };
            CustomLabelBold device = new CustomLabelBold()
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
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
            var deleteClickEvent = new TapGestureRecognizer();
            // The delete gesture carries the diploma code, while DeleteDiploma itself always acts
            // on _vmObj.NewDiploma.
            deleteClickEvent.CommandParameter = list.DiplomaCode;
            deleteClickEvent.Tapped += async (s, e) =>
            {
                await DeleteDiploma(s, e);
            };
            _deleteImage.GestureRecognizers.Add(deleteClickEvent);
            // Remote popup URLs load the thumbnail through a cached UriImageSource and bind the
            // spinner to the image's IsLoading; local paths load straight from file and show no
            // spinner.
            if (list.PopupUrl.ToLower().Contains("http://") || list.PopupUrl.ToLower().Contains("https://"))
            {
                Uri.TryCreate(list.ThumbnailUrl, UriKind.Absolute, out Uri uri);
                Task<UriImageSource> result = Task<UriImageSource>.Factory.StartNew(() =>
                 {
                     return new UriImageSource()
                     {
                         Uri = uri,
                         CachingEnabled = true
                     };
                 });

                imagePreview.Source = Task.Run<UriImageSource>(async () =>
                {

                    return await result;
                }).Result;
                loading.SetBinding(ActivityIndicator.IsRunningProperty, nameof(Image.IsLoading));
                loading.BindingContext = imagePreview;
            }
            else
            {
                imagePreview.Source = ImageSource.FromFile(list.ThumbnailUrl);
                list.FromServer = false;
            }
            // Uploaded entries show a green tick in column 2 and the success text; local entries
            // leave the label empty.
            if (list.InServer)
            {
                var tick = new TickIcon(Colors.SelectedRadioGreen, "\uE86C", 18);
                grid.Children.Add(tick, 2, 1);
                device.Text = Localize.GetString("res_cand_profile_uploadDiploma_successmsg");
            }
            {
                var tapper = new TapGestureRecognizer();
                // Tapping the preview opens the popup URL, which after upload is the earlier local
                // path.
                tapper.CommandParameter = list.PopupUrl;
                tapper.Tapped += async (s, e) =>
                {
                    await ShowPopImage(s, e);

                };
                imagePreview.GestureRecognizers.Add(tapper);
                // Children.Add here takes left, right, top and bottom, so (0, 6, 0, 3) spans
                // columns 0 to 5 and rows 0 to 2.
                grid.Children.Add(dashframe, 0, 6, 0, 3);
                grid.Children.Add(imagePreview, 1, 1);
                grid.Children.Add(loading, 1, 1);
                grid.Children.Add(device, 3, 1);
                grid.Children.Add(_deleteImage, 4, 1);

                return grid;
            }
        }

        /// <summary>
        /// Same layout as CreateDataTemplate with narrower edge columns and a wider label column; a
        /// fixed PDF icon replaces the preview.
        /// </summary>
        public View CreateWebViewTemplate(DiplomaList list)
        {
            var grid = new Grid();
            grid.HorizontalOptions = LayoutOptions.FillAndExpand;
            grid.HeightRequest = 70;
            grid.Padding = new Thickness(0, 0, 0, 2);
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.9, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.18, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.56, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
            DashedFrame dashframe = new DashedFrame();
            Image certificateImage = null;
            {
                certificateImage = new Image
                {
                    HeightRequest = 13,
                    WidthRequest = 13
                };
            }
            var loading = new ActivityIndicator
            {
                Color = Color.Blue,
                InputTransparent = true
            };
            CustomLabelBold device = new CustomLabelBold()
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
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
            var deleteClickEvent = new TapGestureRecognizer();
            deleteClickEvent.CommandParameter = list.DiplomaCode;
            _deleteImage.GestureRecognizers.Add(deleteClickEvent);
            deleteClickEvent.Tapped += async (s, e) =>
            {
                await DeleteDiploma(s, e);
            };
            certificateImage.Source = "pdficons.png";
            if (list.InServer)
            {
                var tick = new TickIcon(Colors.SelectedRadioGreen, "\uE86C", 18);
                grid.Children.Add(tick, 2, 1);
                device.Text = Localize.GetString("res_cand_profile_uploadDiploma_successmsg");
            }
            // An empty grid laid over the icon cell receives the tap that opens the document.
            var webViewGrid = new Grid();
            {
                var tapper = new TapGestureRecognizer();
                tapper.NumberOfTapsRequired = 1;
                tapper.CommandParameter = list.PopupUrl;
                tapper.Tapped += async (s, e) =>
                {
                    await ShowPopWebView(s, e);
                };
                webViewGrid.GestureRecognizers.Add(tapper);

                grid.Children.Add(dashframe, 0, 6, 0, 3);
                grid.Children.Add(certificateImage, 1, 1);
                grid.Children.Add(loading, 1, 1);

                grid.Children.Add(webViewGrid, 1, 1);
                grid.Children.Add(device, 3, 1);
                grid.Children.Add(_deleteImage, 4, 1);

                return grid;
            }
        }

        /// <summary>
        /// Only entries already on the server call the delete request; local entries are simply
        /// dropped. Either way the single row is cleared, Save is disabled and the upload controls
        /// return.
        /// </summary>
        private async Task DeleteDiploma(object s, EventArgs e)
        {
            try
            {
                ShowLoading();
                can_profile_UploadDiplomaname_loading.IsRunning = true;
                var file = _vmObj.NewDiploma;
                {
                    if (file.InServer)
                    {
                        DeleteDocument request = new DeleteDocument();
                        request.documentUrl = file.DiplomaUrl;
                        // The candidate id comes from the stored settings, not from the view
                        // model.
                        request.CandidateId = Settings.getSettings("candidateId");
                        await _vmObj.DeleteDiploma(request, file.DiplomaUrl);
                    }
                }
                _vmObj.NewDiploma = null;
                _diplomaPresent = false;
                can_profile_uploadDiplomasWithName_DynamicContent.Children.Clear();
                HideLoading();
                DisableSaveButton();
                _vmObj.UpdateAvailable = false;
                can_profile_uploadDiploma_uploadDiplomaButton.IsVisible = true;
                can_profile_uploadDiploma_Upload.IsVisible = true;
            }
            catch (Exception ex)
            {
                Logger.Log("UploadDiplomas", ex);
                HideLoading();
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// When the picker is visible, Save needs both a file and a chosen certificate type.
        /// Otherwise a file alone is enough. _diplomaPresent is never reset here; DeleteDiploma
        /// resets it after a delete.
        /// </summary>
        public void EnableSaveButton()
        {
            if (cand_profile_uploadDiploma_certificatePicker.IsVisible)
            {
                if (_diplomaPresent && cand_profile_uploadDiploma_certificatePicker.SelectedIndex >= 0)
                {
                    cand_profile_can_profile_uploadDiplomasWithName_save.IsEnabled = true;
                }
                else
                {
                    cand_profile_can_profile_uploadDiplomasWithName_save.IsEnabled = false;
                }
            }
            else
            {
                if (_diplomaPresent)
                {
                    cand_profile_can_profile_uploadDiplomasWithName_save.IsEnabled = true;
                }
                else
                {
                    cand_profile_can_profile_uploadDiplomasWithName_save.IsEnabled = false;
                }
            }
        }
        public void DisableSaveButton()
        {
            cand_profile_can_profile_uploadDiplomasWithName_save.IsEnabled = false;
        }
        /// <summary>
        /// When the picker is shown, its index and text are copied into the view model before
        /// uploading; Save is only enabled with a selection in that case, so SelectedItem is set.
        /// </summary>
        private async void Handle_ClickedSave(object sender, EventArgs e)
        {
            if (cand_profile_uploadDiploma_certificatePicker.IsVisible)
            {
                _vmObj.SelectedIndex = cand_profile_uploadDiploma_certificatePicker.SelectedIndex;
                _vmObj.SelectedDipCertificate = cand_profile_uploadDiploma_certificatePicker.SelectedItem.ToString();
            }
            await UpLoadDiploma();
        }

        /// <summary>
        /// Builds a Certificate document with one page whose content is read from disk, uploads it,
        /// then redraws the row for each returned document as a server entry. Any failure restores
        /// the delete icon and re-evaluates Save. If the exception is thrown before Upload returns,
        /// the list of returned documents stays empty.
        /// </summary>
        private async Task UpLoadDiploma()
        {
            ShowLoading();
            DisableSaveButton();
            List<DraveRel.Candidate.ServiceModels.Document> reponseurls = new List<DraveRel.Candidate.ServiceModels.Document>();
            bool navigatedFromJobFlow = false;
            var file = _vmObj.NewDiploma;
            {
                // The delete icon is taken off the first row for the duration of the upload so the
                // file cannot be removed meanwhile.
                var layout = can_profile_uploadDiplomasWithName_DynamicContent.Children.ElementAt(0) as Grid;
                layout.Children.Remove(_deleteImage);
                try
                {
                    // An entry already on the server is not sent again; the code then goes
                    // straight to the status update below.
                    if (file != null && !file.InServer)
                    {
                        DraveRel.Candidate.Models.Document document = new DraveRel.Candidate.Models.Document();
                        {
                            document.documentType = DocumentType.Certificate.ToString();
                            document.mediaType = file.DiplomaType.ToString();
                            document.documentPages = new List<DocumentPage>();
                            DocumentPage page = new DocumentPage();
                            {
                                page.documentPageAttributesList = new Dictionary<string, string>();
                                {
                                    page.documentPageAttributesList.Add("extension", file.Extension.ToString());
                                }
                                string fileName = string.Empty;
                                // Camera and gallery files are read from the Diploma{code}.jpeg
                                // copy that AddNewDiploma saved.
                                if (_filePath == "")
                                {
                                    page.content = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk("Diploma" + file.DiplomaCode + ".jpeg");
                                    document.mediaType = MediaType.Image.ToString();
                                }
                                else
                                {
                                    // The file name is the part after the last slash:
                                    // "/storage/x/cert.pdf" has its last slash at index 10, giving
                                    // Substring(11, 8) = "cert.pdf". A path with no slash keeps
                                    // the whole string.
                                    var lastIndexOfSlash = _filePath.LastIndexOf("/");
                                    fileName = _filePath.Substring(lastIndexOfSlash + 1, _filePath.Length - lastIndexOfSlash - 1);
                                    
                                    if (string.Equals(_fileType, ".pdf", StringComparison.OrdinalIgnoreCase))
                                    {
                                        document.mediaType = MediaType.Pdf.ToString();
                                    }
                                    else
                                    {
                                        document.mediaType = MediaType.Image.ToString();
                                    }
                                    // Android reads through ReadCVfromLocalDisk; other platforms
                                    // use ReadImageTFromDisk.
                                    if (Device.RuntimePlatform == "Android")
                                    {
                                        page.content = DependencyService.Get<IsaveToDisk>().ReadCVfromLocalDisk(fileName);
                                    }
                                    else
                                    {
                                        page.content = DependencyService.Get<IsaveToDisk>().ReadImageTFromDisk(fileName);
                                    }
                                }

                                document.documentPages.Add(page);
                            }
                        }
                        DocumentRequest request = new DocumentRequest()
                        {
                            document = document
                        };
                        reponseurls = await _vmObj.Upload(request, file.DiplomaUrl);
                        // The local row is replaced by rows built from the server response.
                        can_profile_uploadDiplomasWithName_DynamicContent.Children.Clear();
                        foreach (var item in reponseurls)
                        {
                            if (string.Equals(_fileType, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(_fileType, ".bmp", StringComparison.OrdinalIgnoreCase))
                            {
                                {
                                    file.InServer = true;
                                    file.PopupUrl = file.DiplomaUrl;
                                    file.ThumbnailUrl= file.DiplomaUrl;
                                    // DiplomaUrl becomes the server URL, while PopupUrl and, for
                                    // images, ThumbnailUrl keep the earlier local path for
                                    // preview.
                                    file.DiplomaUrl = item.documentUrl;
                                    var view = CreateDataTemplate(file);
                                    can_profile_uploadDiplomasWithName_DynamicContent.Children.Add(view);
                                }
                            }
                            else
                            {
                                {
                                    file.InServer = true;
                                    file.PopupUrl = file.DiplomaUrl;
                                    file.DiplomaUrl = item.documentUrl;
                                    var view = CreateWebViewTemplate(file);
                                    can_profile_uploadDiplomasWithName_DynamicContent.Children.Add(view);
                                }

                            }
                        }
                        // In job flows the page either opens the next required document page or,
                        // when none is left, updates the current tag and goes back. The flag stops
                        // the general navigation at the end.
                        if (_eventFlow == EventFlow.JobApplyCertificates|| _eventFlow == EventFlow.JobApplyDiploma)
                        {
                            _currentApplicableDoc = _documentRequiredForJob != null && _documentRequiredForJob.Count > 0 ? _documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CERTI && X.Tapped) : null;
                            if (!await NavigatetoDocumentPage())
                            {
                                if (_currentApplicableDoc != null)
                                {
                                    _vmObj.UpdateDocumentTagStatus(_currentApplicableDoc);
                                }
                                await goBack();
                            }
                            navigatedFromJobFlow = true;
                        }
                    }
                }
                catch (global::Core.Exceptions.ApplyJobException ex)
                {
                    Logger.Log("UploadDiplomaNameJobApply", ex);
                    await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel", string.Empty), ex.Message, Localize.GetString("res_cand_ok", string.Empty));
                    HideLoading();
                    EnableSaveButton();
                    layout.Children.Add(_deleteImage);
                }

                catch (global::Core.Exceptions.NoCertificateException noCertificateException)
                {
                    HideLoading();
                    Logger.Log("UploadDiplomaNameJobApply", noCertificateException, AppLogLevel.Info);
                    await DisplayAlert(Localize.GetString("res_can_profile_uploadDiplomasWithName_headingLabel", string.Empty), noCertificateException.Message, Localize.GetString("res_cand_ok", string.Empty));
                    EnableSaveButton();
                    layout.Children.Add(_deleteImage);
                }

                catch (Exception ex)
                {
                    HideLoading();
                    Logger.Log("UploadDiplomaName", ex);
                    await HandleExceptionAlert(ex);
                    EnableSaveButton();
                    layout.Children.Add(_deleteImage);
                }
                HideLoading();
                // These updates run after both success and failure.
                _vmObj.UpdateDocumentCandidateTagStatus();

                _vmObj.UpdateAvailable = true;
                // Only a non-empty response navigates back, and never in the profile-certificates
                // flow, which stays on this page, nor after a job flow has already navigated.
                if (_eventFlow != EventFlow.ProfileCertificates && reponseurls.Count() > 0 && !navigatedFromJobFlow)
                {
                    ShowLoading();
                    await NavigateBackToPreviousPage();
                }
            }
        }

        /// <summary>
        /// Removes the tapped certificate tag from the shared list, then opens the next required
        /// document page in the order PHOTO, CV, CERTI, marking its tag Tapped. For [CERTI tapped,
        /// PHOTO] the CERTI tag is removed and UploadPhoto opens; for [CERTI tapped] alone the tag
        /// is removed and false is returned.
        /// </summary>
        private async Task<bool> NavigatetoDocumentPage()
        {
            if (_documentRequiredForJob != null && _documentRequiredForJob.Count > 0)
            {
                _currentApplicableDoc = _documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CERTI && X.Tapped);
                if (_currentApplicableDoc != null)
                {
                    UpdateDocumentStatus(_currentApplicableDoc);
                }
                if (_documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.PHOTO) != null)
                {
                    _documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.PHOTO).Tapped = true;
                    await Navigation.PushAsync(new UploadPhoto(_eventFlow, _documentRequiredForJob));
                    return true;
                }
                if (_documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CV) != null)
                {
                    _documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CV).Tapped = true;
                    await Navigation.PushAsync(new UploadCV(_eventFlow, _documentRequiredForJob));
                    return true;
                }
                if (_documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CERTI) != null)
                {
                    _documentRequiredForJob.Find(X => X.TagType == WorkFlowStepType.CERTI).Tapped = true;
                    // Another certificate tag opens a new instance of this page, which is why
                    // goBack removes older instances from the stack.
                    await Navigation.PushAsync(new UploadDiplomaName(_eventFlow, _documentRequiredForJob));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The tag leaves the shared list before its status is updated, so later Find calls no
        /// longer see it.
        /// </summary>
        private void UpdateDocumentStatus(ApplicableTagModel currentApplicableDoc)
        {
            _documentRequiredForJob.Remove(currentApplicableDoc);
            _vmObj.UpdateDocumentTagStatus(currentApplicableDoc);
        }

        /// <summary>
        /// Sets IsDiplomaUploading, which blocks the hardware back button, shows the spinner, and
        /// covers the page with an overlay whose empty tap recognizer absorbs taps while the main
        /// grid is disabled.
        /// </summary>
        private void ShowLoading()
        {
            _vmObj.IsDiplomaUploading = true;
            can_profile_UploadDiplomaname_loading.IsRunning = true;
            can_profile_UploadDiplomaname_loading.IsVisible = true;
            can_profile_UploadDiplomaname_loading.IsEnabled = true;
            can_profile_UploadDiplomaName_freezing.IsVisible = true;
            can_profile_UploadDiplomaName_freezing.IsEnabled = false;
            TapGestureRecognizer tap = new TapGestureRecognizer();
            can_profile_UploadDiplomaName_freezing.GestureRecognizers.Add(tap);
            can_profile_uploadDiplomasWithName_mainGrid.IsEnabled = false;
        }

        /// <summary>
        /// Clearing the overlay's recognizers also removes any extra ones added by repeated
        /// ShowLoading calls.
        /// </summary>
        private void HideLoading()
        {
            _vmObj.IsDiplomaUploading = false;
            can_profile_UploadDiplomaname_loading.IsRunning = false;
            can_profile_UploadDiplomaname_loading.IsVisible = false;
            can_profile_UploadDiplomaname_loading.IsEnabled = false;
            can_profile_UploadDiplomaName_freezing.IsVisible = false;
            can_profile_UploadDiplomaName_freezing.GestureRecognizers.Clear();
            can_profile_uploadDiplomasWithName_mainGrid.IsEnabled = true;
        }
    }
}
