namespace DraveRel.Core.CustomControls
{
    #region Packages

    using Xamarin.Forms;
    #endregion

    #region Class

    /// <summary>
    /// custom webview control
    /// </summary>
    public class CustomWebView: WebView
    {

    }

    #endregion
}
