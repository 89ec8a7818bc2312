/*
 * Builds a fixed tile in code with a localized title, description and upload button. The button
 * shows the vaccine prompt as a popup through the Rg.Plugins.Popup navigation extensions, and the
 * padding follows the tile's MainContainerPadding.
 */
using System;
using DraveRel.Core;
using DraveRel.UI.Profile.Views.Vaccine;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    /// <summary>
    /// Asks for the candidate's COVID vaccine information and opens the vaccine prompt.
    /// </summary>
    public class VaccineInfoNeededTile : BaseTile
    {
        /// <summary>
        /// Constant, like the compliance tile's identifier, because it does not depend on any
        /// candidate data.
        /// </summary>
        public override string Identifier => nameof(VaccineInfoNeededTile);

        public VaccineInfoNeededTile()
        {
            var button = new Button { StyleId = "btnVaccineInfoUpload", Text = Localize.GetString("UploadVaccineInfo") };
            button.Clicked += UploadClicked;
            var main = new StackLayout
            {
                Children =
                {
                    new Label { StyleId = "lblVaccineInfoTitle", Text = Localize.GetString("NeedVaccineInfoTitle") },
                    new Label { StyleId = "lblVaccineInfoDescription", Text = Localize.GetString("NeedVaccineInfoDescription") },
                    button
                }
            };
            main.SetBinding(Xamarin.Forms.Layout.PaddingProperty, new Binding(nameof(MainContainerPadding), source: this));
            SetLayoutBounds(main, new Rectangle(0, 0, 1, 1));
            SetLayoutFlags(main, Xamarin.Forms.AbsoluteLayoutFlags.All);
            Children.Add(main);
            SetLargeSizes();
        }

        async void UploadClicked(object sender, EventArgs e)
        {
            try
            {
                // Uses the navigation of the master-detail page's detail, which is also passed to
                // the prompt; with no such page the click does nothing.
                var navigation = App.mdpage?.Detail?.Navigation;
                if (navigation != null)
                {
                    await navigation.PushPopupAsync(new VaccinePromptPage(navigation));
                }
            }
            catch (Exception ex)
            {
                // Exceptions stop here because the async void handler has no caller to report them
                // to.
                Logger.Log(nameof(VaccineInfoNeededTile), ex);
            }
        }
    }
}
