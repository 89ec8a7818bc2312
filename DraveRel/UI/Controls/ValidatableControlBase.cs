/*
 * Lays out three parts in one column: a heading, an input view supplied by the subclass, and an
 * error label. The subclass passes its own input to the protected constructor and sets the heading
 * text through SetHeading. The heading is recomposed whenever that text or IsRequired changes.
 * IsValid only toggles the error label's visibility and ErrorMessage only fills it, so the view
 * model decides validity and the control only displays it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Shared part of the validatable form fields: a heading (with "*" while IsRequired), the
    /// input, and ErrorMessage shown while IsValid is false. Leaving the input runs
    /// UnfocusedCommand with UnfocusedCommandParameter, which is where the view model validates.
    /// </summary>
    public abstract class ValidatableControlBase : ContentView
    {
        public static readonly BindableProperty IsRequiredProperty =
            BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(ValidatableControlBase), false,
                propertyChanged: (b, o, n) => ((ValidatableControlBase)b).UpdateHeading());

        /// <summary>
        /// Defaults to true, matching the error label's starting IsVisible of false; the callback
        /// does not run for the default, so those two starting values must stay paired.
        /// </summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ValidatableControlBase), true,
                propertyChanged: (b, o, n) => ((ValidatableControlBase)b).errorLabel.IsVisible = !(bool)n);

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(ValidatableControlBase), default(string),
                propertyChanged: (b, o, n) => ((ValidatableControlBase)b).errorLabel.Text = (string)n);

        public static readonly BindableProperty UnfocusedCommandProperty =
            BindableProperty.Create(nameof(UnfocusedCommand), typeof(ICommand), typeof(ValidatableControlBase), default(ICommand));

        public static readonly BindableProperty UnfocusedCommandParameterProperty =
            BindableProperty.Create(nameof(UnfocusedCommandParameter), typeof(object), typeof(ValidatableControlBase), default(object));

        private readonly Label headingLabel = new Label();
        private readonly Label errorLabel = new Label { TextColor = Color.Red, IsVisible = false };
        /// <summary>
        /// Keeps the raw heading text so the " *" suffix can be added or removed when IsRequired
        /// changes without being appended twice.
        /// </summary>
        private string heading;

        protected ValidatableControlBase(View input)
        {
            // The command and its parameter are read when focus is lost, so the latest bound
            // values are used; a null command means nothing happens.
            input.Unfocused += (sender, e) => UnfocusedCommand?.Execute(UnfocusedCommandParameter);
            // The input carries the control's x:Name (StyleId), so it can be found by that name.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(StyleId)) input.StyleId = StyleId;
            };
            Content = new StackLayout { Spacing = 4, Children = { headingLabel, input, errorLabel } };
        }

        public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }

        public bool IsValid { get => (bool)GetValue(IsValidProperty); set => SetValue(IsValidProperty, value); }

        public string ErrorMessage { get => (string)GetValue(ErrorMessageProperty); set => SetValue(ErrorMessageProperty, value); }

        public ICommand UnfocusedCommand { get => (ICommand)GetValue(UnfocusedCommandProperty); set => SetValue(UnfocusedCommandProperty, value); }

        public object UnfocusedCommandParameter { get => GetValue(UnfocusedCommandParameterProperty); set => SetValue(UnfocusedCommandParameterProperty, value); }

        protected void SetHeading(string text)
        {
            heading = text;
            UpdateHeading();
        }

        private void UpdateHeading()
        {
            // Either order of setting works because both paths end here. A heading of "City" with
            // IsRequired true shows "City *". If IsRequired is set first, the label shows " *"
            // until a heading arrives.
            headingLabel.Text = IsRequired ? heading + " *" : heading;
        }
    }
}
