using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A button drawn half transparent while it is disabled.
    /// </summary>
    public class FadedDisabledButton : Button
    {
        public FadedDisabledButton()
        {
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == IsEnabledProperty.PropertyName)
                    Opacity = IsEnabled ? 1 : 0.5;
            };
        }
    }
}
