/*
 * Backs the PDF viewer modal by holding the PDF stream and an open flag as bindable properties,
 * and by exposing commands that close the modal and open tapped PDF hyperlinks. The constructor
 * rejects a null navigation service or stream and then sets the flag to true. Closing pops the
 * modal through the injected navigation service, and hyperlink clicks go to the external system
 * browser. Errors on either path are logged, not rethrown.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;

using DraveRel.Core.Base;
using DraveRel.Extensions;

using Syncfusion.SfPdfViewer.XForms;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
	public class PDFViewerModalPageViewModel : BindableBase
	{
        readonly IExtendedNavigation _navigation;
		System.IO.Stream _fileStream;
        bool _canOpenDocument;

		public bool CanOpenDocument
		{
			get => _canOpenDocument;
			set => SetProperty(ref _canOpenDocument, value);
		}

        public ICommand CloseCommand => new Command(async () => await CloseAsync());
		public ICommand HyperlinkCommand => new Command<HyperlinkClickedEventArgs>( async args => await OpenHyperlinkAsync(args));
		
		static async Task OpenHyperlinkAsync(HyperlinkClickedEventArgs args)
		{
			args.Handled = true;

			if (string.IsNullOrWhiteSpace(args?.Uri))
			{
				return;
			}
			
			try
			{
				// External mode opens the link outside the app, with the page title shown.
				await Browser.OpenAsync(args.Uri, new BrowserLaunchOptions
				{
					LaunchMode = BrowserLaunchMode.External,
					TitleMode = BrowserTitleMode.Show
				});
			}
			catch (Exception ex)
			{
				Core.Logger.Log("Error_Opening_External_Hyperlink_Clicked_On_In_A_PDF", ex);
			}
		}

		public System.IO.Stream FileStream
		{
			get => _fileStream;
			set => SetProperty(ref _fileStream, value);
		}

		public PDFViewerModalPageViewModel(IExtendedNavigation navigation, System.IO.Stream fileStream)
		{
			_navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
			FileStream  = fileStream ?? throw new ArgumentNullException(nameof(fileStream));

            CanOpenDocument = true;
        }

		async Task CloseAsync()
		{
			try
			{
				// A non-null result means a page was actually popped, and only then is the flag
				// set back to true.
				if (await _navigation.PopModalAsync() != null)
				{
					CanOpenDocument = true;
				}
			}
			catch (Exception ex)
			{
				Core.Logger.Log("Error trying to close PDF Viewer Modal Page", ex);
			}
		}
    }
}
