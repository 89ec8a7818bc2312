/*
 * Dashboard tile placement, where Top is zero and the default and Bottom is one.
 */
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard
{
    public enum TilePosition
    {
        Top,
        Bottom
    }
}
