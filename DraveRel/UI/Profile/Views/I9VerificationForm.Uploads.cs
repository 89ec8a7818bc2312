/*
 * Handles the document-upload step of the I-9 verification page: capturing or picking an image,
 * checking its format and size, compressing and saving it, uploading it, and redrawing the list of
 * uploaded files. TakePhoto and ChoosePhoto store the chosen media in the field _diploma and hand
 * off to AddNewDiploma, which builds a CV entry, appends it to _vm.CVList and calls
 * UpLoadCurriculumVitae. After an upload or a deletion, UpdateUloadedFileInUI rebuilds the dynamic
 * content area from _vm.CVList on the main thread and then calls CheckShowedContent to set which
 * upload controls the view model exposes. The fields _diploma and _fileType and the view model's
 * CVList are shared between these steps, so each step relies on the one before it having finished.
 */
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Candidate.Models;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.UI.Profile.ViewModels;
using System.Collections.ObjectModel;
using DraveRel.Helpers;
using System.Collections.Generic;
using Utilities;
using DraveRel.Core.DependencyServices;
using Plugin.Media.Abstractions;
using DraveRel.Core;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using CrossPermissions = Plugin.Permissions.CrossPermissions;
using System.Net.Http;
using DraveRel.Core.CustomControls;
using System.Linq;

namespace DraveRel.UI.Profile.Views
{
    public partial class I9VerificationForm : BaseView
    {
        /// <summary>
        /// A null result from the camera helper is treated as camera access being unavailable, so
        /// an alert is shown and nothing is uploaded. Exceptions are only logged, so the caller
        /// never sees a failure.
        /// </summary>
        async Task TakePhoto()
        {
            try
            {
                // The media goes into the field _diploma because AddNewDiploma reads it from there
                // and disposes it in its finally block.
                _diploma = await CameraHelper.TakePhoto("CV.jpeg", "Sample", true);
                if (_diploma == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocamPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }
                await AddNewDiploma();
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("CV Take photo", ex);
            }
        }

        /// <summary>
        /// Asks for camera permission only when the incoming status is not Granted. If the plugin's
        /// result has no camera entry, the incoming status is returned unchanged, so Denied in with
        /// no camera key in the result gives Denied out.
        /// </summary>
        async Task<PermissionStatus> CheckPermissonAccess(PermissionStatus permissionStatus)
        {
            if (permissionStatus != PermissionStatus.Granted)
            {
                Dictionary<Permission, PermissionStatus> results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                if (results.ContainsKey(Permission.Camera))
                {
                    permissionStatus = results[Permission.Camera];
                }
            }
            return permissionStatus;
        }

        /// <summary>
        /// Follows the same flow as TakePhoto, but for the gallery picker, with its own alert text
        /// and log tag.
        /// </summary>
        async Task ChoosePhoto()
        {
            try
            {
                _diploma = await CameraHelper.ChoosePhoto();
                if (_diploma == null)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_nogalPermissionMessage"), Localize.GetString("res_cand_ok"));
                    return;
                }
                await AddNewDiploma();
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("CV Pick Photo", ex);
            }
        }

        /// <summary>
        /// Checks the format and size of the media in _diploma, compresses it and saves it,
        /// registers it as a CV entry, then uploads it. On any exception it logs and navigates
        /// back. The stream and the media are disposed on every path, including the alert-only
        /// exits.
        /// </summary>
        async Task AddNewDiploma()
        {
            Stream streamData = null;
            try
            {
                if (_vm.ValidateFileFormate(_diploma.Path))
                {
                    FileInfo info = new FileInfo(_diploma.Path);
                    // The size is integer-divided down to whole megabytes, so fractions are
                    // dropped: a 10.9 MB file (11,429,478 bytes) gives 11161 KB and then 10 MB,
                    // and passes; an 11 MB file gives 11 and is rejected.
                    if (((info.Length / 1024) / 1024) <= 10)
                    {
                        // Creates the list on first use so the Add further down has a target.
                        if (_vm.CVList == null)
                        {
                            _vm.CVList = new ObservableCollection<CV>();
                        }
                        streamData = _diploma.GetStream();
                        int candidateId = 0;
                        // The same GUID names the saved file and is passed to
                        // GetUploadFileContent, which links the local file to its entry.
                        Guid guid = Guid.NewGuid();
                        ICompressImage compressObj = DependencyService.Get<ICompressImage>();
                        byte[] cvData = compressObj.CompressUploadedImageWithExif(streamData, "CV", candidateId.ToString());
                        var saveImageObj = DependencyService.Get<IsaveToDisk>();
                        // The entry points at this saved, compressed JPEG rather than at the
                        // original media path, so the compressed copy is what gets uploaded.
                        string resizePath = saveImageObj.SaveImageToDisk("CV" + guid.ToString() + ".jpeg", cvData);
                        var file = _vm.GetUploadFileContent(resizePath, "", guid.ToString());
                        // UpLoadCurriculumVitae reads this field for the extension attribute and
                        // the page content, so it has to be set before that call.
                        _fileType = ".jpeg";
                        if (_vm != null)
                        {
                            file.PageNumber = _vm.PageNumber;
                        }
                        // The entry is added before the upload. If the upload throws,
                        // UpLoadCurriculumVitae removes it again.
                        _vm.CVList.Add(file);
                        await UpLoadCurriculumVitae(file);
                    }
                    else
                    {
                        await DisplayAlert(string.Empty, Localize.GetString("res_i9Form_filesize", string.Empty), Localize.GetString("res_cand_ok"));
                    }
                }
                else
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadCV_FileTypeNotSupported"), Localize.GetString("res_cand_ok"));
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UploadDiplomas", ex);
                await NavigateBackToPreviousPage();
            }
            finally
            {
                streamData?.Dispose();
                _diploma?.Dispose();
            }
        }

        /// <summary>
        /// Sends one entry to the server as a single-page I9CandidateDocument, but only when the
        /// list is non-empty and the entry is not already InServer. On success, the entry gets the
        /// server id and is marked InServer. The list is redrawn whether or not an upload happened.
        /// On failure, the entry is removed and an alert is shown. The busy indicator is turned off
        /// in finally.
        /// </summary>
        async Task UpLoadCurriculumVitae(CV file)
        {
            try
            {
                if (_vm.CVList.Count > 0 && !file.InServer)
                {
                    EnableDisableIndicator(true);
                    Document document = new Document();
                    DocumentPage page = new DocumentPage();
                    document.documentType = DocumentType.I9CandidateDocument.ToString();
                    page.documentPageAttributesList = new Dictionary<string, string>();
                    page.documentPageAttributesList.Add("extension", _fileType);
                    // The document is passed by ref, so GetUploadFileContent can set fields on it
                    // as well as return the page content. The page is attached afterwards.
                    page.content = _vm.GetUploadFileContent(file, _fileType, ref document);
                    document.documentPages = new List<DocumentPage>();
                    document.documentPages.Add(page);
                    DocumentRequest request = new DocumentRequest { document = document };
                    await _vm.UploadCurriculumVitae(request);

                    // The entry is matched by reference. UploadDocumentId is read from the view
                    // model after the awaited upload has finished.
                    if (_vm.CVList.Any(t => t == file))
                    {
                        _vm.CVList.FirstOrDefault(t => t == file).UploadedId = _vm.UploadDocumentId;
                        _vm.CVList.FirstOrDefault(t => t == file).InServer = true;
                    }
                    // Only an actual upload increments this; a skipped entry does not.
                    _vm.FileUploadedCount++;
                }
                global::Core.Common.LogTimeTakenEndToEnd("UpLoadCurriculumVitae", DateTime.Now);
                UpdateUloadedFileInUI();
            }
            catch (Exception ex)
            {
                Core.Logger.Log("UpLoadCurriculumVitae", ex);
                _vm.CVList?.Remove(file);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }

        /// <summary>
        /// The rebuild runs on the main thread because it changes layout children, and it is called
        /// after awaited network work.
        /// </summary>
        void UpdateUloadedFileInUI()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                cand_i9verificationForm_uploadDocument_DynamicContent.Children.Clear();
                foreach (var list in _vm.CVList)
                {
                    // The extension is taken from CVUrl, or is empty when there is no URL. This
                    // overwrites the shared _fileType field, so after a redraw it holds the
                    // extension of the last entry.
                    _fileType = !string.IsNullOrEmpty(list.CVUrl) ? System.IO.Path.GetExtension(list.CVUrl) : string.Empty;
                    // The comparison is case-sensitive, so an entry ending in ".PDF" falls through
                    // to the image template.
                    if (_fileType == ".pdf" || _fileType == ".doc" || _fileType == ".docx")
                    {
                        cand_i9verificationForm_uploadDocument_DynamicContent.Children.Add(CreateWebViewTemplate(list));
                    }
                    else
                    {
                        cand_i9verificationForm_uploadDocument_DynamicContent.Children.Add(CreateDataTemplate(list));
                    }
                    // When the only displayed row is a LastPage entry, USCitizen_StackLayout goes
                    // in the upper row (_totalRowsUploadDocument - 1) and the uploads go below it;
                    // otherwise the order is swapped. The check runs on every pass, so the last
                    // entry decides the final order. With an empty list the loop does not run and
                    // the placement stays as it was.
                    if (cand_i9verificationForm_uploadDocument_DynamicContent.Children.Count == 1 && list.PageNumber == UploadDocumentPageNumber.LastPage)
                    {
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Remove(USCitizen_StackLayout);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Remove(cand_i9verificationForm_uploadDocument_DynamicContent);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Add(USCitizen_StackLayout, 1, _totalRowsUploadDocument - 1);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Add(cand_i9verificationForm_uploadDocument_DynamicContent, 1, _totalRowsUploadDocument);
                    }
                    else
                    {
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Remove(USCitizen_StackLayout);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Remove(cand_i9verificationForm_uploadDocument_DynamicContent);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Add(cand_i9verificationForm_uploadDocument_DynamicContent, 1, _totalRowsUploadDocument - 1);
                        cand_i9verificationForm_uploadDocument_scrollcontentGrid.Children.Add(USCitizen_StackLayout, 1, _totalRowsUploadDocument);
                    }
                }
                CheckShowedContent();
            });
        }

        /// <summary>
        /// Sets the view model's visibility flags. For the "U.S. Passport" document, the general
        /// upload button is hidden and the first-page and last-page upload options depend on what
        /// has been uploaded. For any other document, the button stays visible while fewer files
        /// than required exist.
        /// </summary>
        void CheckShowedContent()
        {
            if (!string.IsNullOrEmpty(_vm.DocumentName) && _vm.DocumentName.Equals("U.S. Passport"))
            {
                if (_vm.DocumentName.Equals("U.S. Passport"))
                {
                    _vm.ShowUploadButton = false;
                    _vm.ShowUploadDecriptionContent = _vm.ShowUploadButton;
                    _vm.ShowUSCitizenUploadContent = true;
                    // Counts the displayed rows rather than the list. The two match because this
                    // method is called right after the rows are rebuilt from CVList.
                    switch (cand_i9verificationForm_uploadDocument_DynamicContent.Children.Count)
                    {
                        case 0:
                            _vm.ShowUSCitizenUploadFirstPage = true;
                            _vm.ShowUSCitizenUploadLastPage = true;
                            break;
                        case 1:
                            // With one LastPage entry, only the first-page option stays visible. A
                            // NoPage or FirstPage entry is treated as the first page already
                            // uploaded, so only the last-page option stays visible.
                            if (_vm.CVList.Count == 1)
                            {
                                switch (_vm.CVList[0].PageNumber)
                                {
                                    case UploadDocumentPageNumber.NoPage:
                                        _vm.ShowUSCitizenUploadFirstPage = false;
                                        _vm.ShowUSCitizenUploadLastPage = true;
                                        break;
                                    case UploadDocumentPageNumber.FirstPage:
                                        _vm.ShowUSCitizenUploadFirstPage = false;
                                        _vm.ShowUSCitizenUploadLastPage = true;
                                        break;
                                    case UploadDocumentPageNumber.LastPage:
                                        _vm.ShowUSCitizenUploadFirstPage = true;
                                        _vm.ShowUSCitizenUploadLastPage = false;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                _vm.ShowUSCitizenUploadFirstPage = false;
                                _vm.ShowUSCitizenUploadLastPage = true;
                            }
                            break;
                        // Both pages are present, so both options are hidden. More than two rows
                        // hits default and leaves the flags as they were.
                        case 2:
                            _vm.ShowUSCitizenUploadFirstPage = false;
                            _vm.ShowUSCitizenUploadLastPage = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // With a required count of 2, one file gives true and two files give false. A
                // required count of 0 gives false whatever the list holds.
                _vm.ShowUploadButton = _vm.RequiredFileUploadCount > 0 && _vm.CVList.Count < _vm.RequiredFileUploadCount;
                _vm.ShowUploadDecriptionContent = _vm.ShowUploadButton;
            }
        }

        /// <summary>
        /// Finds the entry whose UploadedId or CVCode equals the tapped parameter and deletes it on
        /// the server before removing it locally, so a failed server call leaves the entry in the
        /// list. Network failures are logged at Warning level with client attribution; other errors
        /// use the default logging.
        /// </summary>
        async Task DeleteDocument(EventArgs e)
        {
            try
            {
                EnableDisableIndicator(true);
                var param = e as TappedEventArgs;
                // The parameter is the UploadedId that CreateDataTemplate put on the delete
                // gesture.
                var uploadid = param.Parameter.ToString();
                var file = _vm.CVList.FirstOrDefault(t => t.UploadedId == uploadid || t.CVCode == uploadid);
                if (file == null)
                {
                    return;
                }
                await _vm.DeleteCurriculumVitae(file.UploadedId);
                _vm.CVList.Remove(file);
                _vm.IsFileUploaded = false;
                cand_i9verificationForm_uploadDocument_DynamicContent.Children.Clear();
                UpdateUloadedFileInUI();
            }
            catch (global::Core.Exceptions.NetworkFailedException ex)
            {
                Core.Logger.Log("DeleteDocument", ex, DraveRel.Utilities.AppLogLevel.Warning, DraveRel.Utilities.ErrorInducedIn.Client);
                await HandleExceptionAlert(ex);
                return;
            }
            catch (Exception ex)
            {
                Core.Logger.Log("DeleteDocument", ex);
                await HandleExceptionAlert(ex);
                return;
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }
        
        /// <summary>
        /// Builds one row for an image entry as a 3 by 6 grid: a dashed frame behind everything,
        /// then the thumbnail with a loading indicator, a tick icon, a label and a delete icon.
        /// Tapping the thumbnail opens ShowPopImage with CVUrl; tapping the delete icon calls
        /// DeleteDocument.
        /// </summary>
        View CreateDataTemplate(CV list)
        {
            var gridSource = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0, 0, 0, 2)
            };
            // These are star weights of the 70-unit height and the full width. The middle row gets
            // 90%. The columns are a 5% margin, 18% thumbnail, 7% tick, 54% label, 8% delete and a
            // 5% margin.
            gridSource.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.050, GridUnitType.Star) });
            gridSource.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.900, GridUnitType.Star) });
            gridSource.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.050, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.050, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.180, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.070, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.540, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.080, GridUnitType.Star) });
            gridSource.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.050, GridUnitType.Star) });
            var dashedframe = new DashedFrame();
            var image = new Image()
            {
                HeightRequest = 15,
                WidthRequest = 15
            };
            var activityIndicator = new ActivityIndicator { Color = Color.Blue, InputTransparent = true };
            var label = new CustomLabelBold
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                TextColor = Utilities.Colors.PrimaryDarkGreen
            };
            // The field is reassigned for each row, so it ends up holding the last row's icon.
            // Each row's tap handler is attached to its own icon here.
            _deleteImage = new IconView
            {
                Source = "trash.svg",
                Size = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var gestureDelete = new TapGestureRecognizer();
            gestureDelete.CommandParameter = list.UploadedId;
            gestureDelete.Tapped += async (s, e) => await DeleteDocument(e);
            _deleteImage.GestureRecognizers.Add(gestureDelete);
            if (list.documentType == Candidate.Models.MediaType.Pdf || list.documentType == Candidate.Models.MediaType.WordDocument)
            {
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                    image.Source = "cameraicon.png";
                else
                {
                    image.Source = "cameraicon.png";
                    list.FromServer = false;
                }
            }
            else
            {
                if (list.CVUrl.ToLower().Contains("http://") || list.CVUrl.ToLower().Contains("https://"))
                {
                    if (!string.IsNullOrEmpty(list.CVThumbnailUrl))
                    {
                        Uri uri;
                        Uri.TryCreate(list.CVThumbnailUrl, UriKind.Absolute, out uri);
                        // The thumbnail URL is probed in the background, with up to three
                        // attempts. If none returns a success status, the image source is null and
                        // no thumbnail is shown.
                        Task.Run(async () =>
                        {
                            int retryCount = 1;
                            HttpResponseMessage response = null;
                            while (retryCount <= 3)
                            {
                                // ConfigureAwait(false) keeps the probe loop off the main thread.
                                // The image source is applied later, in the main-thread
                                // continuation.
                                response = await HttpClientHelper.Instance.GetAsync(uri.AbsoluteUri).ConfigureAwait(false);
                                if (response.IsSuccessStatusCode)
                                    return new UriImageSource
                                    {
                                        Uri = uri
                                    };
                                retryCount++;
                            }
                            return null;
                        }).ContinueWith(t => Device.BeginInvokeOnMainThread(() =>
                        {
                            // If the task faulted, for example because GetAsync threw, its status
                            // is not RanToCompletion, so the source is set to null and the
                            // exception is not rethrown here.
                            image.Source = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                        }));
                        // The indicator is bound to the image's IsLoading, so it spins while the
                        // thumbnail loads.
                        activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                        activityIndicator.BindingContext = image;
                    }
                }
                else
                {
                    // A local entry gets its thumbnail from GetDisplayFileContent instead of over
                    // the network.
                    image.Source = _vm.GetDisplayFileContent(list.CVThumbnailUrl);
                    list.FromServer = false;
                }
            }
            label.Text = Localize.GetString("res_cand_i9verificationForm_uploadDocument_uploadedDocumentLabel");
            var gesture = new TapGestureRecognizer();
            gesture.CommandParameter = list.CVUrl;
            gesture.Tapped += async (s, e) => await ShowPopImage(e);
            image.GestureRecognizers.Add(gesture);
            var uploadedIcon = new TickIcon(Utilities.Colors.SelectedRadioGreen, "\ue86c", 18);
            // The frame spans columns 0 to 6 and rows 0 to 3 (end-exclusive), so it covers the
            // whole grid. The image and the indicator share cell (1,1), so the spinner sits on top
            // of the thumbnail.
            gridSource.Children.Add(dashedframe, 0, 6, 0, 3);
            gridSource.Children.Add(image, 1, 1);
            gridSource.Children.Add(activityIndicator, 1, 1);
            gridSource.Children.Add(uploadedIcon, 2, 1);
            gridSource.Children.Add(label, 3, 1);
            gridSource.Children.Add(_deleteImage, 4, 1);
            return gridSource;
        }
    }
}
