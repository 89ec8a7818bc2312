/*
 * Page view model contract that exposes a back button command.
 */
using System.Windows.Input;

namespace DraveRel.UI.Controls
{
    public interface IV3BasePageViewModel
    {
        ICommand BackButtonCommand { get; }
    }
}
