using Core.Base;
using FFImageLoading.Svg.Forms;
using DraveRel;
using DraveRel.UI.Timesheets.ViewModels;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobTracker : BaseView
    {
        
    }
}
