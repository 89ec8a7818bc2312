/*
 * Editor with a bindable HasBorderAndUnderline flag that is one-way and true by default; the CLR
 * property reads and writes it through GetValue and SetValue.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CustomEditor : Editor
    {
        public CustomEditor()
        {
        }
        public static BindableProperty HasBorderAndUnderlineProperty = BindableProperty.Create("HasBorderAndUnderline", typeof(bool), typeof(CustomEditor), true, BindingMode.OneWay , null, null, null, null, null);

        public bool HasBorderAndUnderline
        {
            get { return (bool)GetValue(HasBorderAndUnderlineProperty); }
            set { SetValue(HasBorderAndUnderlineProperty, value); }
        }
    }
}
