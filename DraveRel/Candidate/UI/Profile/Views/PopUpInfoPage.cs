using DraveRel.Core.CustomControls;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.Views
{
    /// <summary>
    /// An information bubble shown just below the element it explains (its top at y plus the
    /// element's height). A tap outside closes it.
    /// </summary>
    public class PopUpInfoPage : PopupPage
    {
        public PopUpInfoPage(string message, double y, double height)
        {
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.2);
            CloseWhenBackgroundIsClicked = true;
            Content = new Frame
            {
                Margin = new Thickness(20, y + height, 20, 0),
                Padding = 12,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                AutomationId = "frm_PopUpInfoPage",
                Content = new CustomLabel { Text = message, FontSize = 14, AutomationId = "lbl_PopUpInfoPage_message" }
            };
        }
    }
}
