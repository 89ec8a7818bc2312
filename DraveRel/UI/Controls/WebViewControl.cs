using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The web view that shows the driving-record disclosure documents.
    /// </summary>
    public class WebViewControl : WebView
    {
    }
}
