/*
 * Code-behind for the PDF viewer modal: it loads the XAML layout and binds the page to a view
 * model built from the constructor's arguments.
 */
using DraveRel.Extensions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFViewerModalPage : global::Core.Base.BaseView
    {
        public PDFViewerModalPage(IExtendedNavigation extendedNavigation, System.IO.Stream fileStream)
        {
            InitializeComponent();

            // Each page instance gets its own view model and stream.
            BindingContext = new PDFViewerModalPageViewModel(extendedNavigation, fileStream);
        }
    }
}
