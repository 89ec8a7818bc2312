/*
 * Builds the employer-section verify-and-submit view entirely from data bindings resolved against
 * the page's inherited BindingContext. The toolbar's back, exit and help commands are wired first.
 * Next comes a tappable stack of read-only employer and representative labels. Last are a label
 * and an editable date control that share the employee's first-day value.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2VerifySubmitPage : Controls.I9BasePage
    {
        private View BuildVerifySubmitSection()
        {
            // The view model must expose these command names. A path it lacks fails silently in
            // Xamarin.Forms, leaving that toolbar button without a command.
            NavigationBarControl.SetBinding(Controls.I9ToolbarControl.BackButtonCommandProperty, new Binding("BackButtonCommand"));
            NavigationBarControl.SetBinding(Controls.I9ToolbarControl.ExitCommandProperty, new Binding("ExitCommand"));
            NavigationBarControl.SetBinding(Controls.I9ToolbarControl.HelpCommandProperty, new Binding("ShowHelpFlyoutCommand"));

            var summaryLayout = new StackLayout();
            summaryLayout.Children.Add(CreateValueLabel("Section2.AuthRepFirstName.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.AuthRepLastName.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.TitleOfEmployerOrAuthRep.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.EmployerAddress.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.EmployerCity.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.EmployerName.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.EmployerState.Value"));
            summaryLayout.Children.Add(CreateValueLabel("Section2.EmployerZipCode.Value"));

            // One recognizer on the whole stack, so a tap on any summary label runs the expand
            // command.
            var expandFormGesture = new TapGestureRecognizer();
            expandFormGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowExpandedFormCommand"));
            summaryLayout.GestureRecognizers.Add(expandFormGesture);

            var firstDayLabel = new Label();
            // The "{0:d}" format shows only the culture's short date pattern, dropping any time
            // part.
            firstDayLabel.SetBinding(Label.TextProperty, new Binding("Section2.EmployeeFirstDay.Value", stringFormat: "{0:d}"));

            var firstDayPicker = new Controls.I9DateFieldControl();
            // Both bindings are two-way, so the control writes back focus and the picked date. The
            // label above updates through the same path.
            firstDayPicker.SetBinding(Controls.I9DateFieldControl.FocusedFieldProperty, new Binding("CurrentlyFocusedField", BindingMode.TwoWay));
            firstDayPicker.SetBinding(Controls.I9DateFieldControl.DateProperty, new Binding("Section2.EmployeeFirstDay.Value", BindingMode.TwoWay));
            firstDayPicker.SetBinding(Controls.I9DateFieldControl.ErrorMessageProperty, new Binding("Section2.EmployeeFirstDay.ErrorMessage"));

            var layout = new StackLayout();
            layout.Children.Add(summaryLayout);
            layout.Children.Add(firstDayLabel);
            layout.Children.Add(firstDayPicker);
            return layout;
        }

        /// <summary>
        /// Each summary line is a plain one-way text binding to the given path.
        /// </summary>
        private static Label CreateValueLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(path));
            return label;
        }
    }
}
