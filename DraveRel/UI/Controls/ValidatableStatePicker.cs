/*
 * Validatable picker whose choices are the item list of a newly built StatePicker.
 */
namespace DraveRel.UI.Controls {
    public class ValidatableStatePicker : ValidatablePicker {
        public ValidatableStatePicker() {
            ItemsSource = new StatePicker().ItemsSource;
        }
    }
}
