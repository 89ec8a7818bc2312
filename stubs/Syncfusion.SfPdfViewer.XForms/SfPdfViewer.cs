// Stand-in for Syncfusion.SfPdfViewer.XForms (SfPdfViewer, HyperlinkClickedEventArgs): keeps the
// document stream it is given and raises HyperlinkClicked when a link of the document is clicked;
// draws nothing.
using System;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class HyperlinkClickedEventArgs : EventArgs
    {
        public HyperlinkClickedEventArgs(string uri) { Uri = uri; }

        public string Uri { get; }

        /// <summary>Set by a handler that opens the link itself.</summary>
        public bool Handled { get; set; }
    }

    public class SfPdfViewer : View
    {
        public static readonly BindableProperty InputFileStreamProperty = BindableProperty.Create(nameof(InputFileStream), typeof(Stream), typeof(SfPdfViewer), null);
        public static readonly BindableProperty AllowHyperlinkNavigationProperty = BindableProperty.Create(nameof(AllowHyperlinkNavigation), typeof(bool), typeof(SfPdfViewer), true);

        public Stream InputFileStream { get => (Stream)GetValue(InputFileStreamProperty); set => SetValue(InputFileStreamProperty, value); }

        public bool AllowHyperlinkNavigation { get => (bool)GetValue(AllowHyperlinkNavigationProperty); set => SetValue(AllowHyperlinkNavigationProperty, value); }

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

        /// <summary>
        /// What the viewer does when the user clicks a link in the document; nothing happens when
        /// hyperlink navigation is off.
        /// </summary>
        public void ClickHyperlink(string uri)
        {
            if (AllowHyperlinkNavigation)
                HyperlinkClicked?.Invoke(this, new HyperlinkClickedEventArgs(uri));
        }
    }
}
