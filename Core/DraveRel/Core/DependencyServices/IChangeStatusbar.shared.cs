/*
 * Declares closing the app and setting the status bar color by theme.
 */
using DraveRel.Core.CustomControls;
using Xamarin.Forms;
namespace DraveRel.Core.DependencyServices
{
    public interface IChangeStatusBar
    {
        void CloseApplication();
        void SetSatusBarColor(StatusBarTheme color);
    }
}
