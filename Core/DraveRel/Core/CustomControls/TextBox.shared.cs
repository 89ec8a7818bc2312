/*
 * An Entry that sets its font family to Avenir Next when constructed and adds a bindable HasBorder
 * flag whose default is true.
 */
using Xamarin.Forms;
using Entry = Xamarin.Forms.Entry;
namespace DraveRel.Core.CustomControls
{
    public class TextBox : Entry
    {
        public TextBox()
        {
            FontFamily = "Avenir Next";
        }

        public static readonly BindableProperty HasBorderProperty = BindableProperty.Create(propertyName: nameof(HasBorder), typeof(bool), typeof(TextBox), true);
        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }
    }
}
