/*
 * Country picker whose items come from CountryList, with the United States included or left out
 * according to a bindable flag.
 */
using System.Linq;
using Utilities.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
    public class ValidatableCountryPicker : ValidatablePicker {
        public static readonly BindableProperty UnitedStatesIncludedProperty =
            BindableProperty.Create(nameof(UnitedStatesIncluded), typeof(bool), typeof(ValidatableCountryPicker),
                true, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((ValidatableCountryPicker) bindable).updateUnitedStatesIncluded());

        public bool UnitedStatesIncluded {
            get => (bool) GetValue(UnitedStatesIncludedProperty);
            set => SetValue(UnitedStatesIncludedProperty, value);
        }

        /// <summary>
        /// The default of true never raises the change callback, so the list is filled here once.
        /// </summary>
        public ValidatableCountryPicker() {
            updateUnitedStatesIncluded();
        }

        private void updateUnitedStatesIncluded() {
            // The source is cleared first so the picker drops its old items before the new list is
            // set.
            ItemsSource = null;
            ItemsSource = CountryList.GetList(UnitedStatesIncluded).ToList();
        }
    }
}
