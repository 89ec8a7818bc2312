/*
 * Connects the I9 employee-info page's navigation bar and form control to its binding context, so
 * that commands and field values come from the view model rather than the page. Every path is
 * resolved against the BindingContext at run time, so the page's values appear only once that
 * context is set.
 */
namespace DraveRel.UI.Profile.Views.I9
{
	using DraveRel.UI.Controls;
	using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
	using Xamarin.Forms;
#pragma warning disable xfo0001 // Warn if code isn't compiled with Xamarin.Forms.Build.Tasks
	public partial class I9EmployeeInfoPage : I9BasePage
#pragma warning restore xfo0001 // Warn if code isn't compiled with Xamarin.Forms.Build.Tasks
	{
		// Binds the toolbar and the form to II9EmployeeInfoPageViewModel.
		private void InitializeBindings()
		{
			// nameof ties these command paths to the view-model interface, so a renamed or removed
			// member there stops the build instead of breaking at run time.
			NavigationBarControl.SetBinding(I9ToolbarControl.BackButtonCommandProperty, nameof(II9EmployeeInfoPageViewModel.BackButtonCommand));
			NavigationBarControl.SetBinding(I9ToolbarControl.ExitCommandProperty, nameof(II9EmployeeInfoPageViewModel.ExitCommand));
			NavigationBarControl.SetBinding(I9ToolbarControl.ShowHelpFlyoutCommandProperty, nameof(II9EmployeeInfoPageViewModel.ShowHelpFlyoutCommand));

			// These string paths get no compile-time check: each reads the Value of a field object
			// under Section1, so renaming either part only fails at run time.
			I9Control.SetBinding(I9EmployeeInfoFormControl.AddressProperty, "Section1.Address.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.ApartmentNumberProperty, "Section1.ApartmentNumber.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.CityOrTownProperty, "Section1.CityOrTown.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.DateOfBirthProperty, "Section1.DateOfBirth.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.EmployeeEmailProperty, "Section1.EmployeeEmail.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.EmployeePhoneNumberProperty, "Section1.EmployeePhoneNumber.Value");
			// Like CurrentlyFocusedField below, this binds to a top-level view-model member rather
			// than to a Section1 field.
			I9Control.SetBinding(I9EmployeeInfoFormControl.ShowExpandedFormCommandProperty, nameof(II9EmployeeInfoPageViewModel.ShowExpandedFormCommand));
			I9Control.SetBinding(I9EmployeeInfoFormControl.FirstNameProperty, "Section1.FirstName.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.CurrentlyFocusedFieldProperty, nameof(II9EmployeeInfoPageViewModel.CurrentlyFocusedField));
			I9Control.SetBinding(I9EmployeeInfoFormControl.LastNameProperty, "Section1.LastName.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.MiddleInitialProperty, "Section1.MiddleInitial.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.OtherLastNamesUsedProperty, "Section1.OtherLastNamesUsed.Value");
			I9Control.SetBinding(I9EmployeeInfoFormControl.SocialSecurityNumberProperty, "Section1.SocialSecurityNumber.Value");
		}
	}
}
