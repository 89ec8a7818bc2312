/*
 * A Xamarin.Forms page that shows the compliance steps of one job application and lets the
 * candidate share a rendered copy of it. The share handler fills a message template, renders
 * `Screenshot` to a file (up to three attempts), and shares it. It caches the result in the static
 * `CandidateJobDetailsViewModel.CandidatePDF`, so later taps reuse the file until an error clears
 * the cache. `OnAppearing` records interest and, on iOS, drops the Declare and Attachments steps
 * once an insurance check says the jobseeker has insurance. Rows built by `ComplianceItemTemplate`
 * send taps back to `Handle_ComplianceListItemTapped`, and every handler works through
 * `compliancePreviewViewModel`, which `OnBindingContextChanged` assigns.
 */
using Core.Base;
using Core.Services.Interfaces;
using Core.UserData;
using DraveRel.Analytics;
using DraveRel.Core.CustomControls;
using DraveRel.Core.Utility;
using DraveRel.DraveRelConstants;
using DraveRel.UI.JobOffers.Views;
using DraveRel.Utilities;
using DraveRel.Utilities.Constants;
using DraveRel.Utilities.helpers;
using Newtonsoft.Json;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateJobCompliance : BaseView
    {
        /// <summary>
        /// To check the navigation is unique
        /// </summary>
        bool checkforUniquidNavigation;

        /// <summary>
        /// Creates the XAML content and the `CompliancePreview` instance that the share handler
        /// later renders into a file through `SavePDFtoGlobalLocationAsync`.
        /// </summary>
        public CandidateJobCompliance()
        {
            InitializeComponent();
            Screenshot = new CompliancePreview();
        }

        /// <summary>
        /// To share the compliance
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        void Handle_ComplianceShare(object sender, System.EventArgs e)
        {
            // The whole share flow is handed over as a delegate, so nothing below runs unless
            // `CheckNetworkAndCarryOutOperation` invokes it.
            DraveRelUiActions.CheckNetworkAndCarryOutOperation(delegate
            {
                // The share flow is entered only on Android; on any other platform the tap does
                // nothing here.
                if (Device.RuntimePlatform != null && Device.RuntimePlatform.Equals(Device.Android))
                {
                    // The event name is `Shared` followed by the job id. The `SharingEnvironment`
                    // property carries the candidate id and `SharingMode` carries the employee
                    // type.
                    App.AnalyticsService.Track(DraveRelAnalyticsKeys.Shared + CandidateJobDetailsViewModel.JobDetails.Job.Id, new Dictionary<string, string>
                {
                    { DraveRelAnalyticsProperties.SharingEnvironment, CandidateJobDetailsViewModel.JobDetails.Application.CandidateID },
                    { DraveRelAnalyticsProperties.SharingMode, CandidateJobDetailsViewModel.JobDetails.Candidate.CandidateEmployeeType }
                });

                    // The permission prompt, popups and share sheet are UI work, so the async body
                    // is posted to the main thread. Exceptions from it are handled only by the
                    // try/catch inside.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Both conditions must hold. Because `&&` short-circuits,
                        // `CheckAndPrepareFilePath` runs only after storage permission is granted,
                        // and a refusal ends the tap without any message.
                        if (await DraveRelPermissionsHelper.CheckPermissionStatus(Permission.Storage, 
                                                                              DraveRelResources.ViewCandidateCompliance_CheckStoragePermission, 
                                                                              DraveRelResources.ViewCandidateCompliance_StoragePermission, 
                                                                              DraveRelResources.ViewCandidateCompliance_StoragePermissionReason) && DraveRelAssemblerHelper.CheckAndPrepareFilePath())
                        {
                            // Any exception not caught by the inner blocks lands in the catch at
                            // the bottom, which clears the cache and reports error 106.
                            try
                            {
                                // The message template comes from resources, and `{JOB_ROLE}` is
                                // filled with the view model's job title.
                                StringBuilder text = new StringBuilder(DraveRelResources.CandidateShare_Message);
                                string filePath;
                                text.Replace("{JOB_ROLE}", compliancePreviewViewModel.JobTitle);
                                // A second builder is used for the company substitution; only
                                // `inputText` goes into the Android share call.
                                var inputText = new StringBuilder(text.ToString());
                                // A company name that is null, empty or whitespace counts as
                                // absent.
                                if (!string.IsNullOrWhiteSpace(CandidateJobDetailsViewModel.JobDetails.JobPosting.CompanyName))
                                {
                                    inputText.Replace("{COMPANY_NAME}", CandidateJobDetailsViewModel.JobDetails.JobPosting.CompanyName);
                                }
                                else
                                {
                                    // With no company name, the newline plus placeholder is
                                    // removed first so no empty line remains. For example, "Role:
                                    // Nurse\n{COMPANY_NAME}" becomes "Role: Nurse". The second
                                    // replace clears any placeholder not preceded by a newline.
                                    inputText.Replace("\n{COMPANY_NAME}", string.Empty);
                                    inputText = inputText.Replace("{COMPANY_NAME}", string.Empty);
                                }
                                // A null cache means no file exists yet, so the file is generated
                                // and shared. Otherwise the else branch reshares the stored file.
                                if (CandidateJobDetailsViewModel.CandidatePDF == null)
                                {
                                    //Visible progress dialog 
                                    if (App.Navigation.PopStackCount <= 0)
                                        await App.Navigation.FadeInPopAsync(new ProgressPopupView(), false, true);
                                    // Cleared before each generation attempt sequence.
                                    checkforUniquidNavigation = false;
                                    // `result` stays false unless a share completes, and it
                                    // decides between the alert and the success event after the
                                    // loop.
                                    bool result = false;
                                    var retryCount = 0;
                                    string frontendErrorMessage = string.Empty;
                                    // Runs at most three attempts. First failure: retryCount=1,
                                    // wait 1 s, `1<=2` loops. Second failure: 2, wait, loops.
                                    // Third failure: 3, breaks before the delay. Success breaks at
                                    // once.
                                    do
                                    {
                                        try
                                        {
                                            //Create a stream of pdf
                                            var attachedDocument = await Screenshot.SavePDFtoGlobalLocationAsync();
                                            // The rendered document is read into a byte array and
                                            // wrapped in a `MemoryStream`; that same stream object
                                            // is kept in `CandidatePDF.StreamPDF`.
                                            var buffer = await PDFConversion.PDFConvert.ConvertToByteArray(attachedDocument);
                                            MemoryStream ms = new MemoryStream(buffer);
                                            // On Android the bytes are written as a PDF named from
                                            // `Constants.favicon`. Otherwise they are saved as a
                                            // `.png`, followed by a 200 ms pause.
                                            if (Device.RuntimePlatform == Device.Android)
                                            {
                                                //Store the pdf file locally for create and open intent for pdf content 
                                                filePath = MoveLocalPDFFile(ms, $"{Constants.favicon}", Constants.pdfcontenttype);
                                            }
                                            else
                                            {
                                                //Store the pdf file locally for create and open intent for pdf content 
                                                filePath = MoveLocalImageFile(ms, $"{Constants.favicon}.png");
                                                await Task.Delay(200);
                                            }
                                            //Bind the file path with the model
                                            CandidateJobDetailsViewModel.CandidatePDF = new CandidatePDF { Title = compliancePreviewViewModel.JobTitle, StreamPDF = ms, LocalPath = filePath };
                                            // On Android the result is whatever
                                            // `ShareWithSimpleCall` returns. It receives the title
                                            // twice, the local path, the filled message, the
                                            // encrypted job id, the employee type and the
                                            // candidate id.
                                            if (Device.RuntimePlatform == Device.Android)
                                            {
                                                result = await GalviRenCallHelper.ShareWithSimpleCall(CandidateJobDetailsViewModel.CandidatePDF.Title, CandidateJobDetailsViewModel.CandidatePDF.Title, CandidateJobDetailsViewModel.CandidatePDF.LocalPath, inputText.ToString(), CandidateJobDetailsViewModel.JobDetails.Job.EncryptedJobID,
                                                    CandidateJobDetailsViewModel.JobDetails.Candidate.CandidateEmployeeType, CandidateJobDetailsViewModel.JobDetails.Application.CandidateID);
                                            }
                                            else
                                            {
                                                // On other platforms the shared flag is raised and
                                                // user information is set before the system share
                                                // sheet opens. `result` is set true once
                                                // `RequestAsync` completes.
                                                GalviRenCallHelper.IsComplianceSharedActive = true;
                                                await App.Analytics.SetUserInformation();
                                                var file = new ShareFile(CandidateJobDetailsViewModel.CandidatePDF.LocalPath);
                                                await Share.RequestAsync(new Xamarin.Essentials.ShareFileRequest
                                                {
                                                    Title = CandidateJobDetailsViewModel.CandidatePDF.Title,
                                                    File = file
                                                });
                                                result = true;
                                            }
                                            // Success resets the counter and leaves the loop at
                                            // once. If an attempt fails after `CandidatePDF` was
                                            // assigned, that cached value stays, so the next tap
                                            // goes to the reuse branch.
                                            retryCount = 0;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            // Every failed attempt prepares the same message with
                                            // number 107; it is shown only if all attempts end
                                            // without `result` being true.
                                            frontendErrorMessage = DraveRelFrontendHelper.GetErrorMessageWithNumber(DraveRelResources.ComplianceShare_UnableToShare).Replace("{NUMBER}", "107");
                                            retryCount++;
                                            if (retryCount == 3)
                                                break;
                                            await Task.Delay(1000);
                                        }
                                    } while (retryCount <= 2);
                                    // This one-second pause runs after every outcome, success
                                    // included.
                                    await Task.Delay(1000);
                                    //If filed failed
                                    if (!result)
                                    {
                                        // On failure the 107 message is shown. On success the
                                        // `SharingMessageActivity` event is sent with the platform
                                        // name as its payload.
                                        DraveRelUiActions.DisplayAlertMessage(frontendErrorMessage);
                                        //process failed.
                                    }else
                                        App.Event.Send(nameof(MessagingEvents.SharingMessageActivity), Device.RuntimePlatform);

                                } 
                                else
                                {
                                    // Reuses the cached file without rendering again. If the
                                    // stored path is blank or the file no longer exists, the tap
                                    // does nothing.
                                    try
                                    {
                                        if (!string.IsNullOrWhiteSpace(CandidateJobDetailsViewModel.CandidatePDF.LocalPath)
                                            && File.Exists(CandidateJobDetailsViewModel.CandidatePDF.LocalPath))
                                        {
                                            // Same share sequence as the non-Android generation
                                            // path: set the flag, set user information, then open
                                            // the share sheet for the stored file.
                                            GalviRenCallHelper.IsComplianceSharedActive = true;
                                            await App.Analytics.SetUserInformation();
                                            var file = new ShareFile(CandidateJobDetailsViewModel.CandidatePDF.LocalPath);
                                            await Share.RequestAsync(new Xamarin.Essentials.ShareFileRequest
                                            {
                                                Title = CandidateJobDetailsViewModel.CandidatePDF.Title,
                                                File = file
                                            });
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed reshare drops the cache, so the next tap
                                        // renders and saves a fresh file. No message is shown in
                                        // this case.
                                        CandidateJobDetailsViewModel.CandidatePDF = null;
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                //Miscallaneous error handling
                                CandidateJobDetailsViewModel.CandidatePDF = null;
                                // Catch-all for the whole share body: clears the cache, logs,
                                // tracks the exception under this class's name, and alerts with
                                // error number 106.
                                Debug.WriteLine(ex.Message);
                                string exceptionMessage = DraveRelFrontendHelper.GetErrorMessageWithNumber(DraveRelResources.ComplianceShare_UnableToShare).Replace("{NUMBER}", "106");
                                App.AnalyticsService.TrackCatchException(ex.Message, new Dictionary<string, string> { { nameof(CandidateJobCompliance), ex.Message } });
                                DraveRelUiActions.DisplayAlertMessage(exceptionMessage);
                            }
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Taps come from the row template, whose `CommandParameter` is bound to the row's own
        /// item. The parameter is therefore the `ComplianceList` entry; anything else is ignored.
        /// </summary>
        void Handle_ComplianceListItemTapped(object sender, System.EventArgs e)
        {
            var selectedItem = (e as TappedEventArgs)?.Parameter as ComplianceList;
            if (selectedItem == null)
                return;
            // The item's own `NextEvent` decides what happens and receives the heading. Items
            // without one still reach the iOS analytics call.
            selectedItem.NextEvent?.Invoke(selectedItem.ComplianceHeading);
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                DraveRelAnalyticsHelper.CandidateJobStoreAction(typeof(CandidateJobCompliance), selectedItem.ComplianceHeading);
            }
        }

        /// <summary>
        /// Stores the new context as `CompliancePreviewViewModel` for the other handlers. A context
        /// of any other type leaves both the field and `BindingContext` null.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = compliancePreviewViewModel = BindingContext as CompliancePreviewViewModel;
        }

        /// <summary>
        /// `Apply` is forwarded, with the tapped sender, only when `IsDeclarationAccepted` approves
        /// the current compliance list.
        /// </summary>
        void Handle_ApplyClicked(object sender, System.EventArgs e)
        {
            bool shouldNecessarilyApply = IsDeclarationAccepted(compliancePreviewViewModel.ComplianceList);
            if (shouldNecessarilyApply)
            {
                compliancePreviewViewModel.Apply(sender);
            }
        }

        /// <summary>
        /// Tags the screen when tagging is available, then reports interest in the job. The
        /// callbacks may later trim the compliance list on iOS.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (App.DataTagAvailable)
            {
                TagManager.SetCurrentScreen(Utilities.DraveRelAnalyticsHelper.JobDetailsComplianceStep());
            }

            // Ids that fail to parse become 0 through `TryParse` and are still sent to
            // `TrackInterest`.
            long.TryParse(CandidateJobDetailsViewModel.JobDetails.Application.CandidateID, out long candidateId);
            long.TryParse(CandidateJobDetailsViewModel.JobDetails.Job.Id, out long jobId);
            // The two callbacks run the same trimming logic. The first uses
            // `GetCurrentJobseekerInsuranceState` and reads `Insurance.HasInsurance`. The second
            // uses the V2 call and `ApplicationComplaienceService.HasInsurance`.
            ApiServices.TrackInterest(candidateId, jobId, 3,
            delegate {
                 // Runs only on iOS and only when a view model with a non-null list is bound.
                 if (Device.RuntimePlatform.Equals(Device.iOS) && compliancePreviewViewModel != null && !(compliancePreviewViewModel.ComplianceList is null))
                {
                    // Both presence checks and the list copy are made on the calling thread,
                    // before any background work. The background task then edits a plain `List`
                    // instead of the bound collection.
                    var isDeclarationListItemAvailable = compliancePreviewViewModel.ComplianceList.Any(complianceItem => complianceItem.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Declare));
                    var isAttachmentsListItemAvailable = compliancePreviewViewModel.ComplianceList.Any(complianceItem => complianceItem.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Attachments));
                    var newListToDisplay = compliancePreviewViewModel.ComplianceList.ToList();
                    // The insurance request starts here. Only the wait for it, and the filtering,
                    // move to the thread pool.
                    var currentJobSeekerStatusTask = ApiServices.GetCurrentJobseekerInsuranceState(CurrentRootViewModel.BindableProperties.TenantID, IoCContainer.Resolve<IUserSessionService>().IsLoggedIn());
                    Task.Run(async () =>
                    {
                        var currentInsuranceSeekerStatus = await currentJobSeekerStatusTask;
                        bool isListUpdated = false;
                        // With insurance, the first Declare item and the first Attachments item
                        // are removed from the copy. `.First()` cannot fail here because each
                        // removal is guarded by the presence flag taken from the same items.
                        if (currentInsuranceSeekerStatus.Insurance.HasInsurance)
                        {
                            //Contains Insurance
                            if (isDeclarationListItemAvailable && newListToDisplay.Remove(newListToDisplay.Where(argument => argument.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Declare)).First()))
                            {
                                isListUpdated = true;
                            }
                            if (isAttachmentsListItemAvailable && newListToDisplay.Remove(newListToDisplay.Where(argument => argument.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Attachments)).First()))
                            {
                                isListUpdated = true;
                            }
                        }
                        // The list is replaced only if something was removed. It is replaced with
                        // a new `ObservableCollection` on the main thread, because the background
                        // task must not touch bound UI state.
                        if (Device.RuntimePlatform.Equals(Device.iOS) && isListUpdated)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                compliancePreviewViewModel.ComplianceList = new ObservableCollection<ComplianceList>(newListToDisplay);
                            });
                        }
                    });
                }
            }, delegate
            {
                // Same trimming as the first callback, but insurance is read through the V2 status
                // call.
                if (Device.RuntimePlatform.Equals(Device.iOS) && compliancePreviewViewModel != null && !(compliancePreviewViewModel.ComplianceList is null))
                    {
                        var isDeclarationListItemAvailable = compliancePreviewViewModel.ComplianceList.Any(complianceItem => complianceItem.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Declare));
                        var isAttachmentsListItemAvailable = compliancePreviewViewModel.ComplianceList.Any(complianceItem => complianceItem.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Attachments));
                        var newListToDisplay = compliancePreviewViewModel.ComplianceList.ToList();
                        // The V2 request starts here, and
                        // `ApplicationComplaienceService.HasInsurance` interprets its result
                        // below.
                        var currentJobSeekerStatusTask = ApiServices.GetCurrentJobseekerInsuranceStatusV2(CurrentRootViewModel.BindableProperties.TenantID, IoCContainer.Resolve<IUserSessionService>().IsLoggedIn());
                        Task.Run(async () =>
                        {
                            var currentInsuranceSeekerStatus = await currentJobSeekerStatusTask;
                            bool isListUpdated = false;
                            // As above, the Declare and Attachments steps are removed only when
                            // insurance is reported.
                            if (Services.ApplicationComplaienceService.HasInsurance(currentInsuranceSeekerStatus))
                            {
                                //Contains Insurance
                                if (isDeclarationListItemAvailable && newListToDisplay.Remove(newListToDisplay.Where(argument => argument.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Declare)).First()))
                                {
                                    isListUpdated = true;
                                }
                                if (isAttachmentsListItemAvailable && newListToDisplay.Remove(newListToDisplay.Where(argument => argument.ComplianceHeading.DraveRelEquals(DraveRelResources.ViewJobCompliance_Attachments)).First()))
                                {
                                    isListUpdated = true;
                                }
                            }
                            // The new collection is assigned on the main thread, and only when the
                            // copy changed.
                            if (Device.RuntimePlatform.Equals(Device.iOS) && isListUpdated)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    compliancePreviewViewModel.ComplianceList = new ObservableCollection<ComplianceList>(newListToDisplay);
                                });
                            }
                        });
                }
            }
        );
        }

        /// <summary>
        /// To Move the PDF file to be stored locally
        /// </summary>
        /// <param name="file">File.</param>
        /// <param name="pdfName">Pdf name.</param>
        /// <param name="contentType">Content type.</param>
        public string MoveLocalPDFFile(MemoryStream file, string pdfName, string contentType)
        {
            // Returns the path of the saved file. The name is `pdfName` plus a new GUID, so
            // repeated shares never overwrite an earlier file. `contentType` is not used in the
            // body.
            string realPath;
            // Ensures the storage directory exists before the file is written.
            DraveRel.Services.FileSystem.Directory.CreateDirectory(DependencyService.Get<IFileHelper>().GetLocalStoragePath());
            try
            {
                // For example, "logo" becomes "logo_" followed by a 36-character GUID string.
                var fileName = $"{pdfName}_{Guid.NewGuid().ToString()}";
                // The combined path is the fallback result. When an `IFileHelper` resolves, the
                // path returned by `SaveStreamAsFile` replaces it.
                realPath = Path.Combine(DependencyService.Get<IFileHelper>().GetLocalStoragePath(), fileName);
                if (DependencyService.Get<IFileHelper>() != null)
                    realPath = DependencyService.Get<IFileHelper>().SaveStreamAsFile(DependencyService.Get<IFileHelper>().GetLocalStoragePath(), file, fileName);
                return realPath;
            }
            catch (Exception ex)
            {
                // On failure the same steps run once more with a fresh GUID name. An exception
                // here propagates to the caller, where the share loop counts it as a failed
                // attempt.
                DraveRel.Services.FileSystem.Directory.CreateDirectory(DependencyService.Get<IFileHelper>().GetLocalStoragePath());
                var fileName = $"{pdfName}_{Guid.NewGuid().ToString()}";
                realPath = Path.Combine(DependencyService.Get<IFileHelper>().GetLocalStoragePath(), fileName);
                if (DependencyService.Get<IFileHelper>() != null)
                    realPath = DependencyService.Get<IFileHelper>().SaveStreamAsFile(DependencyService.Get<IFileHelper>().GetLocalStoragePath(), file, fileName);
                return realPath;
            }
        }

        /// <summary>
        /// Item layout of the compliance list
        /// </summary>
        private sealed partial class ComplianceItemTemplate
        {
            /// <summary>
            /// Builds one compliance row: a tappable outer grid with a 6/88/6 star split, and a
            /// middle cell split 20/80. The left part holds the progress icon over a divider line;
            /// the right part holds the heading, the status and a chevron.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var itemGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.Transparent
                };
                // Star weights are relative: 0.06, 0.88 and 0.06 give the content 88% of the
                // width, with equal side margins.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.88, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });

                var itemTapGesture = new TapGestureRecognizer();
                // Taps go to the page's handler through `root`. The binding to "." passes the
                // row's own data item as the parameter that the handler casts to `ComplianceList`.
                itemTapGesture.Tapped += root.Handle_ComplianceListItemTapped;
                itemTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                itemGrid.GestureRecognizers.Add(itemTapGesture);

                var contentGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    BackgroundColor = Color.Transparent,
                    VerticalOptions = LayoutOptions.Start
                };
                // Places the content in the wide middle column of the outer grid.
                Grid.SetColumn(contentGrid, 1);
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.2, GridUnitType.Star) });
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.8, GridUnitType.Star) });

                var progressIcon = new ProgressIcon
                {
                    Margin = new Thickness(0, 3),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The icon image follows the item's `ProgressImage`, so each step can show its own
                // state.
                progressIcon.SetBinding(ProgressIcon.ProgressImageProperty, new Binding("ProgressImage"));
                contentGrid.Children.Add(progressIcon);

                // A 1-unit-wide line centred under the icon, colored by `BoxColor`, forms the
                // connector between step icons.
                var verticalBox = new BoxView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    StyleId = "uit_can_applycomplete_vertical_box",
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 1
                };
                Grid.SetColumn(verticalBox, 0);
                // Row 1 of column 0 puts the line below the icon, which sits in the default row 0.
                Grid.SetRow(verticalBox, 1);
                // Automation ids embed the heading; for example, a heading "Declare" gives
                // `boxVw_CandidateJobCompliance_Divider_Declare`. Each id is therefore unique per
                // row only if headings are unique.
                verticalBox.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "boxVw_CandidateJobCompliance_Divider_{0}"));
                verticalBox.SetBinding(BoxView.ColorProperty, new Binding("BoxColor"));
                contentGrid.Children.Add(verticalBox);

                var actionableGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    BackgroundColor = Color.Transparent
                };
                // The text and chevron occupy the 80% column, split again 90/10 between the text
                // stack and the chevron.
                Grid.SetColumn(actionableGrid, 1);
                actionableGrid.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "grd_CandidateJobComplaince_Actionable_{0}"));
                actionableGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.9, GridUnitType.Star) });
                actionableGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });

                var textStack = new StackLayout
                {
                    Spacing = 0,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetColumn(textStack, 0);

                // The heading label uses tail truncation, so long headings are shortened on one
                // line instead of wrapping. Its text and color are both bound to the item.
                var headingLabel = new CustomLabelBold
                {
                    StyleId = "uit_can_applycomplete_compliance_heading",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "AvenirNext-DemiBold",
                    FontSize = 15
                };
                headingLabel.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "lbl_CandidateJobComplaince_title_{0}"));
                headingLabel.SetBinding(Label.TextProperty, new Binding("ComplianceHeading"));
                headingLabel.SetBinding(Label.TextColorProperty, new Binding("ComplianceHeadingColor"));
                textStack.Children.Add(headingLabel);

                // The status text and its color come from `ComplianceStatus` and
                // `ComplianceStatusColor`.
                var statusLabel = new CustomLabel
                {
                    StyleId = "uit_can_applycomplete_compliance_status_label",
                    FontFamily = "AvenirNext",
                    FontSize = 13
                };
                statusLabel.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "lbl_CandidateJobComplaince_status_{0}"));
                statusLabel.SetBinding(Label.TextProperty, new Binding("ComplianceStatus"));
                statusLabel.SetBinding(Label.TextColorProperty, new Binding("ComplianceStatusColor"));
                textStack.Children.Add(statusLabel);
                actionableGrid.Children.Add(textStack);

                // The right chevron is set once as a fixed 16-unit image. Only its visibility is
                // bound, through `IsNextVisible`.
                var nextIcon = new IconView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                nextIcon.SetValue(IconView.SourceProperty, "chevron_right_black.svg");
                nextIcon.SetValue(IconView.SizeProperty, 16d);
                Grid.SetColumn(nextIcon, 1);
                nextIcon.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "img_CandidateJobCompliance_Next_{0}"));
                nextIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNextVisible"));
                actionableGrid.Children.Add(nextIcon);

                // Nesting order: the text stack and chevron go into the actionable grid, that grid
                // into the content grid, and the content grid into the outer tappable grid that is
                // returned.
                contentGrid.Children.Add(actionableGrid);
                itemGrid.Children.Add(contentGrid);
                return itemGrid;
            }
        }
    }
}
