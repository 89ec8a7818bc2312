/*
 * Builds the list cell for each withdraw reason in the job tracker. A data template creates a
 * fresh grid per item, holding an icon and a text label bound to that item's properties, and a tap
 * anywhere on the row hands the item to the ReasonTapped handler. The file also declares a private
 * action enumeration.
 */
using DraveRel.Core.CustomControls;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamEffects;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class JobTracker : global::Core.Base.BaseView
    {
        #region Attributes
        private enum ActionEnum
        {
            /// <summary>
            /// Unknown is 0, which is the default value of the enum.
            /// </summary>
            Unknown = 0,
            Rsvp = 1,
            CheckIn = 2,
            MealBreak = 3,
            CheckOut = 4
        }
        #endregion

        #region Templates
        /// <summary>
        /// Each read of this property returns a new DataTemplate, and that template calls
        /// CreateWithdrawReasonCell once for every cell it needs.
        /// </summary>
        private DataTemplate WithdrawReasonTemplate => new DataTemplate(CreateWithdrawReasonCell);

        private ViewCell CreateWithdrawReasonCell()
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            // Star sizes split the height 9:1, so the content row takes 90% and the empty second
            // row leaves a gap below it. The columns split 20:6:54:20, so a 400-wide row gives 80,
            // 24, 216 and 80, with the two outer columns left empty.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(9, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(54, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            var reasonTap = new TapGestureRecognizer();
            // Binding to "." sets the parameter to the cell's own item, which the Tapped handler
            // receives through TappedEventArgs.Parameter.
            reasonTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            reasonTap.Tapped += ReasonTapped;
            grid.GestureRecognizers.Add(reasonTap);

            var reasonLabel = new CustomLabel
            {
                StyleId = "can_withdraw_reason",
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Avenir Next",
                FontSize = 14
            };
            Grid.SetRow(reasonLabel, 0);
            Grid.SetColumn(reasonLabel, 2);
            reasonLabel.SetBinding(Label.TextProperty, new Binding("WithdrawReasonText"));
            // This is a dynamic resource, so the colour follows any later change to the
            // "off-black" resource.
            reasonLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            // Automation ids embed the reason code, so a code of 3 gives
            // lbl_job_tracker_cancelled_item_3.
            reasonLabel.SetBinding(Element.AutomationIdProperty,
                new Binding("WithdrawReasonCode", stringFormat: "lbl_job_tracker_cancelled_item_{0}"));
            grid.Children.Add(reasonLabel);

            // The icon is input-transparent so that touches on it reach the grid's tap recognizer.
            var reasonImage = new Image
            {
                HeightRequest = 25,
                WidthRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                InputTransparent = true
            };
            reasonImage.SetBinding(Image.SourceProperty, new Binding("ImageSource", BindingMode.TwoWay));
            Grid.SetRow(reasonImage, 0);
            Grid.SetColumn(reasonImage, 1);
            reasonImage.SetBinding(Element.AutomationIdProperty,
                new Binding("WithdrawReasonCode", stringFormat: "img_job_tracker_cancelled_item_{0}_icon"));
            grid.Children.Add(reasonImage);

            return new ViewCell { View = grid };
        }
        #endregion
    }
}
