/*
 * Picks one of two data templates from the device screen height alone, ignoring the item; heights
 * of 600 or less get SmallScreenTemplate, larger heights BigScreenTemplate.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.TemplateSelector
{
    public class CarouselTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SmallScreenTemplate { get; set; }
        public DataTemplate BigScreenTemplate { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (App.ScreenHeight <= 600)
                return SmallScreenTemplate;
            else
                return BigScreenTemplate;
        }

    }
}
