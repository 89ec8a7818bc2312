/*
 * Code-behind for a XAML-compiled view cell derived from ChatMessageBaseViewCell, whose
 * constructor just builds its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.Effects;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingMessageViewCell : ChatMessageBaseViewCell
    {
        public IncomingMessageViewCell()
        {
            // InitializeComponent creates the XAML-declared elements, so they stay null until this
            // call runs.
            InitializeComponent();
        }

    }
}
