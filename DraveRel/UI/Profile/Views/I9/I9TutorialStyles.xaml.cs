/*
 * Code-behind for a compiled XAML resource dictionary; constructing it loads the markup-defined
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TutorialStyles : ResourceDictionary
    {
        public I9TutorialStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
