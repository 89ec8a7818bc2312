using System.Windows.Input;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The PDF viewer with a bindable command for clicked links; the command gets the click's
    /// arguments and may mark them handled.
    /// </summary>
    public class ExtendedPdfViewer : SfPdfViewer
    {
        public static readonly BindableProperty HyperlinkClickedCommandProperty = BindableProperty.Create(nameof(HyperlinkClickedCommand), typeof(ICommand), typeof(ExtendedPdfViewer), null);

        public ICommand HyperlinkClickedCommand { get => (ICommand)GetValue(HyperlinkClickedCommandProperty); set => SetValue(HyperlinkClickedCommandProperty, value); }

        public ExtendedPdfViewer()
        {
            HyperlinkClicked += (sender, args) => HyperlinkClickedCommand?.Execute(args);
        }
    }
}
