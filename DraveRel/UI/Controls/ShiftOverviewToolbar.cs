using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The title bar of the shift overview pages: a help button that runs the page view model's
    /// NavigateToFaqPageCommand.
    /// </summary>
    public class ShiftOverviewToolbar : ContentView
    {
        public ShiftOverviewToolbar()
        {
            var help = new TintableImageControl
            {
                Source = "QuestionMark.svg",
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateToFaqPageCommand");
            help.GestureRecognizers.Add(tap);
            Content = new Grid { Padding = new Thickness(10, 0), Children = { help } };
        }
    }
}
