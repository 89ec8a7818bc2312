/*
 * Shows a candidate's diploma files as a column of rows, each either a PDF or an image, and lets
 * the user preview, delete or add them. When the page appears and the view model reports an
 * update, it loads the diplomas and their SAS document URLs, then on the main thread either
 * rebuilds every row or appends only the newly added one. CreateWebViewTemplate builds PDF rows
 * and CreateDataTemplate builds image rows; each row's trash icon runs DeleteDiploma, which finds
 * the entry by its code, deletes server-held files remotely and removes the entry and its row.
 * ShowLoading and HideLoading bracket the async work by covering and disabling the page, and the
 * upload controls are hidden once twenty entries exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using WebView = Xamarin.Forms.WebView;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Core.Base;

namespace DraveRel
{    
    public partial class UploadDiplomas : BaseView
    {
        /// <summary>
        /// View model used as the binding context; it holds DiplomaList and SasDiplomaList, which
        /// drive the rows, and is handed to UploadDiplomaName so both pages work on the same
        /// object.
        /// </summary>
        UploadDiplomaVm vmObj;
        EventFlow eventFlow;
        /// <summary>
        /// Set when SasDiplomaList is empty at appearance; it chooses a full rebuild of the rows
        /// over appending a single new row, and is cleared after the rebuild.
        /// </summary>
        bool fistTimeLoading;

        /// <summary>
        /// Size passed to the tick icon that both row builders place next to server-held entries.
        /// </summary>
        const int IconSize = 18;
        public UploadDiplomas(EventFlow flow)
        {
            InitializeComponent();
            try
            {
                BindingContext = vmObj = new UploadDiplomaVm();
                NavigationPage.SetHasNavigationBar(this, false);
                eventFlow = flow;
                LeftBarButton.Clicked += async (sender, e) =>
                {
                    await goBack();
                };
            }
            catch (Exception er)
            {
                // Any failure while setting up the view model or the back button is logged, and
                // the loading overlay is hidden so the page stays usable.
                Core.Logger.Log(nameof(UploadDiplomas), er);
                HideLoading();
            }
        }

        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Nothing is reloaded unless the view model reports an update, so returning to the
                // page without changes keeps the existing rows.
                if (vmObj.UpdateAvailable)
                {
                    ShowLoading();
                    if (vmObj.SasDiplomaList.Count == 0)
                    {
                        fistTimeLoading = true;
                    }
                    // Diplomas are fetched before the SAS URLs; the rows below are built from
                    // SasDiplomaList, so both awaits must finish first.
                    await vmObj.GetDiplomas();
                    await vmObj.GetSasDocumentUrls();
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (fistTimeLoading)
                        {
                            can_profile_uploadDiplomas_DynamicContent.Children.Clear();

                            // Rows are added in list order; DeleteDiploma later finds a row by the
                            // entry's position in DiplomaList, so row order and list order have to
                            // match.
                            foreach (var item in vmObj.SasDiplomaList)
                            {
                                // PDFs get a web-view row with a document popup; every other type
                                // gets an image row with an image popup.
                                if (item.DiplomaType == MediaType.Pdf)
                                {
                                    var template = CreateWebViewTemplate(item);
                                    can_profile_uploadDiplomas_DynamicContent.Children.Add(template);
                                }
                                else
                                {
                                    var template = CreateDataTemplate(item);
                                    can_profile_uploadDiplomas_DynamicContent.Children.Add(template);
                                }
                            }
                            fistTimeLoading = false;
                        }
                        else
                        {
                            if (vmObj.NewDiploma != null)
                            {
                                // The new entry is matched by DiplomaUrl, taking the first match;
                                // if none matches, no row is added.
                                var newDiplomaItem = vmObj.SasDiplomaList.Where(t => t.DiplomaUrl == vmObj.NewDiploma.DiplomaUrl).FirstOrDefault();
                                if (newDiplomaItem?.DiplomaType == MediaType.Pdf)
                                {
                                    var template = CreateWebViewTemplate(newDiplomaItem);
                                    can_profile_uploadDiplomas_DynamicContent.Children.Add(template);
                                }
                                else if (newDiplomaItem != null)
                                {
                                    var template = CreateDataTemplate(newDiplomaItem);
                                    can_profile_uploadDiplomas_DynamicContent.Children.Add(template);
                                }

                            }
                            // NewDiploma is cleared so a later appearance does not append the same
                            // row again.
                            vmObj.NewDiploma = null;
                        }
                        // Upload controls are re-evaluated after the rows change, and the overlay
                        // shown at the start is removed only after that.
                        EnableDisableAddCertificatesSelection();

                        HideLoading();
                    });
                }
            }
            catch (Exception ex)
            {
                // The overlay is hidden before the alert so the user can dismiss it and keep using
                // the page.
                HideLoading();
                Core.Logger.Log(nameof(UploadDiplomas), ex);
                await HandleExceptionAlert(ex);
            }
        }

		private async Task goBack()
		{
            await NavigateBackToPreviousPage();
		}

		async Task ShowPopImage(object sender, EventArgs args)
        {
            // The tap parameter is the row's PopupUrl, set on the image's gesture recognizer in
            // CreateDataTemplate.
            var dp = (((TappedEventArgs)args).Parameter).ToString();
            var page = new ImagePopUp(Localize.GetString("res_cand_profile_Diploma"), dp);
            await Navigation.PushPopupAsync(page);
        }

        async Task ShowPopWebView(object sender, EventArgs args)
        {
            // On Android, a parameter containing "http" in any letter case opens in the in-app
            // document popup, and anything else is treated as a local path and opened through the
            // ICompressImage dependency service; other platforms always use the popup.
            if (Device.RuntimePlatform == "Android")
            {
                var dp = (((TappedEventArgs)args).Parameter).ToString();
                if (dp.ToLower().Contains("http"))
                {
                    var page = new DocumentPopUp(Localize.GetString("CV Preview"), dp);
                    await Navigation.PushPopupAsync(page);
                }
                else
                {
                    DependencyService.Get<ICompressImage>().OpenDoc(dp);
                }
            }
            else
            {
                var dp = (((TappedEventArgs)args).Parameter).ToString();
                var page = new DocumentPopUp(Localize.GetString("CV Preview"), dp);
                await Navigation.PushPopupAsync(page);
            }
        }

        private void EnableDisableAddCertificatesSelection()
        {
            // Count above 19 means twenty or more: with 19 entries the button and label stay
            // visible, and with 20 both are hidden.
            if (vmObj.DiplomaList.Count > 19)
            {
                can_profile_uploadDiploma_uploadDiplomaButton.IsVisible = false;
                can_profile_uploadDiploma_AddCertificatesLabel.IsVisible = false;
            }
            else
            {
                can_profile_uploadDiploma_uploadDiplomaButton.IsVisible = true;
                can_profile_uploadDiploma_AddCertificatesLabel.IsVisible = true;
            }
        }

        /// <summary>
        /// Opens the naming step with this page's view model, so whatever that page changes on it
        /// is seen here when this page appears again.
        /// </summary>
        async void Handle_ClickedUpload(object sender, EventArgs e)
        {
            await NavigateToNextPage(new UploadDiplomaName(vmObj));
        }

        /// <summary>
        /// Builds a 70-high row for a PDF: preview cell, tick, label and trash icon laid out over a
        /// dashed frame, with a transparent overlay grid that takes taps and opens the document
        /// popup.
        /// </summary>
        public View CreateWebViewTemplate(DiplomaList list)
        {
            Grid grid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0,0,0,2)
            };

            //row
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.05, GridUnitType.Star) });
            // The three rows have star heights of 0.05, 0.9 and 0.05, so nearly the whole height
            // goes to the middle row that holds the content.
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.9, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.05, GridUnitType.Star) });

            //column
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.02, GridUnitType.Star) });
            // Star widths are relative: column 1 (0.18) holds the preview, column 2 (0.07) the
            // tick, column 3 (0.54) the label and column 4 (0.08) the trash icon, with thin
            // margins at columns 0 and 5.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.18, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.54, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.08, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.02, GridUnitType.Star) });

            var dashedFrame = new DashedFrame();

            // The web view stays hidden; the row shows the PDF icon instead, and the document
            // opens in the popup.
            WebView webview = new WebView()
            {
                IsVisible = false
            };

            Image image = null;
            image = new Image()
            {
                HeightRequest =13,
                WidthRequest = 13
            };

            var indicator = new ActivityIndicator()
            {
                Color = Color.Blue,
                InputTransparent = true
            };
            CustomLabelBold label = new CustomLabelBold()
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
            };

            IconView trashImage = new IconView()
            {
                Source = "trash.svg",
                HeightRequest = 20,
                WidthRequest = 20,
                Size = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.FromHex("#74848c")
            };
            var trashTogesture = new TapGestureRecognizer();
            // The trash tap passes DiplomaCode, which DeleteDiploma uses to find both the list
            // entry and the row.
            trashTogesture.CommandParameter = list.DiplomaCode;
            trashTogesture.Tapped += async (s, e) =>
            {
                await DeleteDiploma(s, e);
            };
            trashImage.GestureRecognizers.Add(trashTogesture);

            image.Source = "pdficons.png";
            // The label text and the web view source are set only for server-held entries; other
            // PDF rows keep an empty label.
            if (list.InServer)
            {
                if (list.DiplomaCode != null)
                {
                    label.Text = list.DiplomaCode.ToString();
                    // Codes longer than 35 characters are cut: a 40-character code shows its first
                    // 35 characters followed by "...". A whitespace-only code shows "Others", and
                    // a null code shows "Diploma Name".
                    if (list.DiplomaCode.Length > 35)
                    {
                        label.Text = list.DiplomaCode.Substring(0, 35) + "...";
                    }
                    else if (string.IsNullOrWhiteSpace(list.DiplomaCode))
                    {
                        label.Text = "Others";
                    }
                }
                else
                {
                    label.Text = "Diploma Name";
                }
                webview.Source = list.DiplomaUrl;
            }
            

            if (list.InServer)
            {
                TickIcon tick = new TickIcon(Utilities.Colors.SelectedRadioGreen, "\uE86C", IconSize);
                grid.Children.Add(tick, 2,1);               
            }
            // The overlay grid shares cell (1,1) with the web view, icon and indicator and is
            // added after them, so it sits on top and receives the tap that opens the popup.
            Grid overlayGrid = new Grid();
            var overlayTapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = list.PopupUrl
            };
            overlayTapGestureRecognizer.Tapped += async (s, e) =>
            {
                await ShowPopWebView(s, e);
            };
            overlayGrid.GestureRecognizers.Add(overlayTapGestureRecognizer);


            grid.Children.Add(webview, 1, 1);

            // Add(view, 0, 6, 0, 3) spans columns 0 to 5 and rows 0 to 2, so the dashed frame
            // outlines the whole row behind the other children.
            grid.Children.Add(dashedFrame, 0, 6, 0, 3);
            grid.Children.Add(image, 1,1);
            grid.Children.Add(indicator, 1,1);
            grid.Children.Add(overlayGrid, 1,1);
            grid.Children.Add(label, 3,1);
            grid.Children.Add(trashImage, 4, 1);
            return grid;
        }

        /// <summary>
        /// Builds a 70-high row for an image with the same grid layout as the PDF row; the
        /// thumbnail itself is tapped to open the image popup.
        /// </summary>
        public View CreateDataTemplate(DiplomaList list)
        {


            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 70,
                Padding = new Thickness(0, 0, 0, 2)
            };

            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.05, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.9, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(.05, GridUnitType.Star) });

            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.02, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.18, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.54, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.08, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(.02, GridUnitType.Star) });

            var dashedFrame = new DashedFrame();


            Image image = new Image()
            {
                HeightRequest =15,
                WidthRequest = 15,
            };
            var indicator = new ActivityIndicator()
            {
                Color = Color.Blue,
                InputTransparent = true
            };
            CustomLabelBold label = new CustomLabelBold()
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
            };

            IconView trashImage = new IconView()
            {
                Source = "trash.svg",
                HeightRequest = 20,
                WidthRequest = 20,
                Size =20,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Color= Color.FromHex("#74848c")
            };

            var trashTogesture = new TapGestureRecognizer();
            trashTogesture.CommandParameter = list.DiplomaCode;
            trashTogesture.Tapped += async (s, e) =>
            {
                await DeleteDiploma(s, e);
            };
            trashImage.GestureRecognizers.Add(trashTogesture);

            if (list.ThumbnailUrl.ToLower().Contains("http://") || list.ThumbnailUrl.ToLower().Contains("https://"))
            {
                Uri.TryCreate(list.ThumbnailUrl, UriKind.Absolute, out Uri s);

                var result = Task.Factory.StartNew<UriImageSource>(() => new UriImageSource
                {
                    Uri = s,
                    CachingEnabled = true
                });
                // Waits for the image source on the calling thread, so the source is assigned
                // before the row is returned.
                image.Source = Task.Run(async () => await result).Result;
                // The spinner's IsRunning follows the image's IsLoading, so it spins only while
                // the remote thumbnail downloads.
                indicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                indicator.BindingContext = image;
            }
            else
            {
                image.Source = ImageSource.FromFile(list.DiplomaUrl);
                // A file-based thumbnail marks the entry as not coming from the server.
                list.FromServer = false;
            }

            if (list.InServer)
            {
                TickIcon tick = new TickIcon(Utilities.Colors.SelectedRadioGreen, "\uE86C", IconSize);
                grid.Children.Add(tick,2,1);               
            }
            // Label rules match the PDF row (truncate past 35 characters, "Others" for whitespace,
            // "Diploma Name" for null), but here they apply to every entry, and the text may wrap.
            if (list.DiplomaCode != null)
            {
                label.Text = list.DiplomaCode.ToString();
                if (list.DiplomaCode.Length > 35)
                {
                    label.Text = list.DiplomaCode.Substring(0, 35) + "...";
                }
                else if (string.IsNullOrWhiteSpace(list.DiplomaCode))
                {
                    label.Text = "Others";
                }
            }
            else
            {
                label.Text = "Diploma Name";              
            }
            label.LineBreakMode = LineBreakMode.WordWrap;
            var imagePopupTapGestureRecognizer = new TapGestureRecognizer
            {
                CommandParameter = list.PopupUrl
            };
            imagePopupTapGestureRecognizer.Tapped += async (s, e) =>
            {
                await ShowPopImage(s, e);
            };
            image.GestureRecognizers.Add(imagePopupTapGestureRecognizer);

            grid.Children.Add(dashedFrame, 0, 6, 0, 3);
            grid.Children.Add(image, 1,1);
            grid.Children.Add(indicator, 1,1);
            grid.Children.Add(label,  3,1);
            grid.Children.Add(trashImage, 4,1);
            return grid;
        }

        /// <summary>
        /// Deletes the row whose trash icon was tapped; the tap parameter is the entry's
        /// DiplomaCode, and only the first entry with that code is affected.
        /// </summary>
        private async Task DeleteDiploma(object s, EventArgs e)
        {
            try
            {

                ShowLoading();

                TappedEventArgs te = e as TappedEventArgs;
                var para = te.Parameter.ToString();
                can_profile_UploadDiploma_loading.IsRunning = true;
                var file = vmObj.DiplomaList.Where(t => t.DiplomaCode == para).FirstOrDefault();
                // The entry's position in DiplomaList is also used as its index in the row
                // container, relying on rows having been added in list order.
                var index = vmObj.DiplomaList.IndexOf(file);
                Grid DeleteGrid = new Grid();
                // A valid index picks the matching row and dims it to half opacity while the
                // delete runs; otherwise DeleteGrid stays a new empty grid, so the Remove call
                // below leaves the rows as they are.
                if ((index >= 0) && (index < vmObj.DiplomaList.Count()))
                {
                    DeleteGrid = can_profile_uploadDiplomas_DynamicContent.Children?.ElementAt(index) as Grid;
                    DeleteGrid.Opacity = .5;
                }

                var safile = vmObj.SasDiplomaList.Where(t => t.DiplomaCode == para).FirstOrDefault();
                // Only entries held on the server are deleted remotely; the lists change for every
                // entry, and its SAS twin is found by the same code before removal.
                if (file.InServer)
                {
                    // The remote delete is keyed by the file URL together with the candidateId
                    // read from settings.
                    DeleteDocument deleteDoc = new DeleteDocument();
                    deleteDoc.documentUrl = file.DiplomaUrl;
                    deleteDoc.CandidateId = Settings.getSettings("candidateId");
                    await vmObj.DeleteDiploma(deleteDoc, file.DiplomaUrl);
                            }
                if (file != null)
                {
                    vmObj.DiplomaList.Remove(file);
                    vmObj.SasDiplomaList.Remove(safile);
                }

                // The row is removed only after the remote call has returned and both list entries
                // are gone, and the upload controls are then re-evaluated because the count
                // dropped.
                can_profile_uploadDiplomas_DynamicContent.Children.Remove(DeleteGrid);
                EnableDisableAddCertificatesSelection();
                HideLoading();
            }
            catch (Exception ex)
            {
                
                // On failure the lists and rows are left as they were, apart from a row that may
                // still be dimmed; the error is logged, the overlay is hidden and an alert is
                // shown.
                Core.Logger.Log(nameof(UploadDiplomas), ex);
                HideLoading();
                await HandleExceptionAlert(ex);
                
             }
        }

        
        /// <summary>
        /// Shows the spinner and the covering overlay and disables the main grid; the empty tap
        /// recognizer on the overlay takes taps aimed at the content beneath.
        /// </summary>
        private void ShowLoading()
        {
            can_profile_UploadDiploma_loading.IsRunning = true;
            can_profile_UploadDiploma_loading.IsVisible = true;
            can_profile_UploadDiploma_loading.IsEnabled = true;
            can_profile_UploadDiploma_freezing.IsVisible = true;
            can_profile_UploadDiploma_freezing.IsEnabled = false;
            TapGestureRecognizer aTapGestureRecognizer = new TapGestureRecognizer();
            // Each call adds another recognizer; HideLoading clears all of them, so every call
            // here should be paired with a HideLoading.
            can_profile_UploadDiploma_freezing.GestureRecognizers.Add(aTapGestureRecognizer);
            can_profile_uploadDiplomas_mainGrid.IsEnabled = false;
        }


        /// <summary>
        /// Undoes ShowLoading: it hides the spinner and overlay, removes the overlay's recognizers
        /// and re-enables the main grid.
        /// </summary>
        private void HideLoading()
        {
            can_profile_UploadDiploma_loading.IsRunning = false;
            can_profile_UploadDiploma_loading.IsVisible = false;
            can_profile_UploadDiploma_loading.IsEnabled = false;
            can_profile_UploadDiploma_freezing.IsVisible = false;
            can_profile_UploadDiploma_freezing.GestureRecognizers.Clear();
            can_profile_uploadDiplomas_mainGrid.IsEnabled = true;
        }

        async void Handle_BackClicked(object sender, EventArgs e)
        {
            await goBack();
        }
    }
}
