/*
 * Builds data templates for rows that pair a radio button with a label, and resolves the label
 * style from resources. Each template creates a horizontal StackLayout whose label is bound to the
 * item itself, so the item value supplies both the visible text and an AutomationId. The style
 * lookup searches the view's resources first, then the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Core.Base;
using DraveRel.Core.CustomControls;

using RadioButton = DraveRel.Core.CustomControls.RadioButton;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FederalAllowances : BaseView
    {
        public FederalAllowances()
        {
            InitializeComponent();
        }

        private DataTemplate CreateOweTax2019Template()
        {
            // The factory runs once for each realized item, so every row gets its own radio button
            // and label instances.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                layout.Children.Add(new RadioButton());
                layout.Children.Add(CreateOptionLabel("lbl_FederalAllowances_OweTax2019_{0}"));
                return layout;
            });
        }

        private DataTemplate CreateExpectToOweTaxes2020Template()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal
                };

                layout.Children.Add(new RadioButton());
                layout.Children.Add(CreateOptionLabel("lbl_FederalAllowances_ExpectToOweTaxes2020_{0}"));
                return layout;
            });
        }

        private Label CreateOptionLabel(string automationIdFormat)
        {
            var label = new Label();
            // The "." path binds to the row's BindingContext, and stringFormat fills {0}. For
            // example, an item "Yes" with the 2019 format gives
            // "lbl_FederalAllowances_OweTax2019_Yes".
            label.SetBinding(AutomationIdProperty, new Binding(".", stringFormat: automationIdFormat));
            label.HorizontalOptions = LayoutOptions.Start;
            label.Style = FindStyle("BaseLabel");
            label.SetBinding(Label.TextProperty, ".");
            label.VerticalOptions = LayoutOptions.Center;
            return label;
        }

        /// <summary>
        /// Returns null when neither dictionary has the key, or when the stored value is not a
        /// Style, because the "as" cast yields null.
        /// </summary>
        private Style FindStyle(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as Style;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;

            return null;
        }
    }
}
