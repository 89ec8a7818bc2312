using Xamarin.Forms;

namespace DraveRel
{
    public static class BindableObjectExtensions
    {
        /// <summary>
        /// Typed read of a bindable property's value.
        /// </summary>
        public static T GetValue<T>(this BindableObject bindable, BindableProperty property)
        {
            return (T)bindable.GetValue(property);
        }
    }
}
