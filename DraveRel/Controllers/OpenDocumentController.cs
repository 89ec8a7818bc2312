/*
 * Opens a document URL. On Android, a URL containing ".pdf" is downloaded and, if its first bytes
 * match the expected signature, shown in a modal PDF viewer page; every other case goes to the
 * system browser. Failures inside OpenDocument are logged and returned as false instead of
 * propagating. GetStreamFromUrlAsync downloads, IsPDFAsync checks the signature, and
 * GetMagicNumbers turns the first bytes into hex.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using DraveRel.UI.Controls;
using DraveRel.Core;
using Syncfusion.Pdf;
using DraveRel.Extensions;

namespace DraveRel.Controllers
{
    public class OpenDocumentController : IOpenDocumentController
    {
        public bool CanOpenDocument { get; set; } = true;

        public async Task<bool> OpenDocument(string url, INavigation navigation)
        {
            try
            {
                // Plain case-sensitive substring test, so "file.PDF" goes to the browser while
                // ".pdf" anywhere, even in a query string, takes this branch.
                if (url.Contains(".pdf"))
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // navigation is needed only on the Android PDF path; the exception thrown
                        // here is caught below and returns false.
                        if (navigation == null)
                        {
                            throw new ArgumentNullException(nameof(navigation), "Extended Navigation cannot be null");
                        }
                        var extendedNavigation = new ExtendedNavigation(navigation);
                        var stream = await GetStreamFromUrlAsync(url);
                        // IsPDFAsync downloads the URL again with its own stream, so the viewer
                        // shows the first download while the check reads the second.
                        if (await IsPDFAsync(url))
                        {
                            // After the push, the viewer's view model gets CanOpenDocument set to
                            // false; the cast requires the page's BindingContext to be that view
                            // model.
                            var pdfPage = new PDFViewerModalPage(extendedNavigation, stream);
                            await extendedNavigation.PushModalAsync(pdfPage);                       
                            ((PDFViewerModalPageViewModel)pdfPage.BindingContext).CanOpenDocument = false;
                        }
                        else
                        {
                            Logger.Log("Invalid_PDF_Error", new PdfDocumentException("URL did not return a valid PDF document"));
                            return false;
                        }
                    }
                    else
                    {
                        OpenInBrowser(url);
                    }
                }
                else
                {
                    OpenInBrowser(url);
                }

                // Also true for the browser branches, which start the launch without awaiting it.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log("Opening_Document_Error", ex);
                return false;
            }
        }

        private static async Task<bool> IsPDFAsync(string url)
        {
            var stream = await GetStreamFromUrlAsync(url);
            // Reads 4 bytes and compares their hex form with the expected signature; disposing the
            // reader also disposes the stream.
            var str = GetMagicNumbers(stream, 4);

            return str.Equals("25504446"); //our magic key
        }

        private static async Task<Stream> GetStreamFromUrlAsync(string url)
        {
            var response = new HttpResponseMessage();
            var httpClient = new HttpClient();

            // Only HttpRequestException is caught and logged; other failures, such as a malformed
            // URL, propagate to OpenDocument's catch.
            try
            {
                response = await httpClient.GetAsync(url);
            }
            catch (HttpRequestException exception)
            {
                Logger.Log("Employee_PaperWork_Url_Error", exception);
            }

            return await response.Content.ReadAsStreamAsync();
        }
        static string GetMagicNumbers(Stream s, int bytesCount)
        {
            byte[] data;

            using (var reader = new BinaryReader(s))
            {
                data = reader.ReadBytes(bytesCount);
            }

            // Lowercase hex with no separators, e.g. bytes 0x0A 0xFF give "0aff"; a shorter stream
            // gives fewer bytes and a shorter string.
            return BitConverter.ToString(data)
                               .Replace("-", string.Empty)
                               .ToLower();
        }

        public void OpenInBrowser(string url)
        {
            // Blank URLs are logged at Info level and ignored; the browser launch is not awaited,
            // so its failures do not reach the caller.
            if (string.IsNullOrWhiteSpace(url))
            {
                Logger.Log("Employee_PaperWork_Url_IsNullOrWhitespace", new ArgumentException("URL Is NullOrWhiteSpace"), Utilities.AppLogLevel.Info);
                return;
            }

            Browser.OpenAsync(url, new BrowserLaunchOptions()
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show
            });
        }
    }
}
