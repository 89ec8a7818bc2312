/*
 * Code-behind for a XAML-defined indicator view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class OvernightIndicator {
      public OvernightIndicator() {
         InitializeComponent();
      }
   }
}
