/*
 * Declares an awaitable Init step and a dismissal event.
 */
using System;
using System.Threading.Tasks;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public interface IInitable
    {
        Task Init();
    }

    public interface INotifyDismiss
    {
        event EventHandler OnDismiss;
    }
}
