// Stand-in for Syncfusion's PDF viewer: it keeps the document stream it is given and raises
// HyperlinkClicked for a link the user follows (OpenHyperlink); it draws nothing.
using System;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class HyperlinkClickedEventArgs : EventArgs
    {
        public HyperlinkClickedEventArgs(string uri) => Uri = uri;

        public string Uri { get; }

        public bool Handled { get; set; }
    }

    public class SfPdfViewer : ContentView
    {
        public static readonly BindableProperty InputFileStreamProperty = BindableProperty.Create(nameof(InputFileStream), typeof(Stream), typeof(SfPdfViewer));

        public static readonly BindableProperty AllowHyperlinkNavigationProperty = BindableProperty.Create(nameof(AllowHyperlinkNavigation), typeof(bool), typeof(SfPdfViewer), true);

        public Stream InputFileStream { get => (Stream)GetValue(InputFileStreamProperty); set => SetValue(InputFileStreamProperty, value); }

        public bool AllowHyperlinkNavigation { get => (bool)GetValue(AllowHyperlinkNavigationProperty); set => SetValue(AllowHyperlinkNavigationProperty, value); }

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

        /// <summary>What a tap on a link in the document does: raises HyperlinkClicked when links may be followed.</summary>
        public bool OpenHyperlink(string uri)
        {
            if (!AllowHyperlinkNavigation) return false;
            var args = new HyperlinkClickedEventArgs(uri);
            HyperlinkClicked?.Invoke(this, args);
            return args.Handled;
        }
    }
}
