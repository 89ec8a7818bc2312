/*
 * A vertical stack that builds its own children through Xamarin.Forms BindableLayout. ItemsSource
 * and ItemTemplate are mirrored into BindableLayout's attached properties on this same layout.
 * BindableLayout then creates one child per item from the template.
 */
using System.Collections;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A column of the options in ItemsSource, each built from ItemTemplate.
    /// </summary>
    public class EnumTableControl : StackLayout
    {
        /// <summary>
        /// The value is kept here only so it can be read back. The callback copies each new value
        /// into BindableLayout's attached ItemsSource, which does the child building.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(EnumTableControl), null,
                propertyChanged: (bindable, _, value) => BindableLayout.SetItemsSource(bindable, (IEnumerable)value));

        /// <summary>
        /// Mirrored into BindableLayout's attached ItemTemplate. Each item's child view is built
        /// from it.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(EnumTableControl), null,
                propertyChanged: (bindable, _, value) => BindableLayout.SetItemTemplate(bindable, (DataTemplate)value));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
    }
}
