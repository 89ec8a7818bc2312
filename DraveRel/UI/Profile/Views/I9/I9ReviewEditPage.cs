/*
 * Shows an editable review of the Section 1 answers on a Xamarin.Forms page. The constructor loads
 * the XAML controls and lets the user continue straight away. BindViewModel then ties each control
 * to one Section 1 field of the view model it receives. Every binding names that view model as its
 * source, so edits flow both ways between the controls and the view model.
 */
using DraveRel.Helpers;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
	public partial class I9ReviewEditPage : I9BasePage
	{
		public I9ReviewEditPage ()
		{
			InitializeComponent ();
            // Nothing on this page changes CanContinue again, so moving on does not depend on what
            // the bound fields hold.
            this.Model.CanContinue = true;
		}

        protected override ViewModelHelper BindViewModel()
        {
            // Each binding passes viewmodel as its source argument, so it resolves against that
            // object rather than the page's BindingContext.
            return BindViewModel<II9ReviewEditPageViewModel>((viewmodel) => {

                // Each path ends in .Value on a Section1 field, and TwoWay writes what the user
                // types back into that field.
                FirstNameEntry.SetBinding(Entry.TextProperty, new Binding("Section1.FirstName.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                MiddleInitialEntry.SetBinding(Entry.TextProperty, new Binding("Section1.MiddleInitial.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                LastNameEntry.SetBinding(Entry.TextProperty, new Binding("Section1.LastName.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                OtherLastNamesEntry.SetBinding(Entry.TextProperty, new Binding("Section1.OtherLastNamesUsed.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                AddressEntry.SetBinding(Entry.TextProperty, new Binding("Section1.Address.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                AptNoEntry.SetBinding(Entry.TextProperty, new Binding("Section1.ApartmentNumber.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                CityEntry.SetBinding(Entry.TextProperty, new Binding("Section1.CityOrTown.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                StateEntry.SetBinding(Entry.TextProperty, new Binding("Section1.State.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                ZipEntry.SetBinding(Entry.TextProperty, new Binding("Section1.ZipCode.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                DatePicker.SetBinding(DatePicker.DateProperty, new Binding("Section1.DateOfBirth.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                SocialSecurityEntry.SetBinding(Entry.TextProperty, new Binding("Section1.SocialSecurityNumber.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                EmailEntry.SetBinding(Entry.TextProperty, new Binding("Section1.EmployeeEmail.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                PhoneEntry.SetBinding(Entry.TextProperty, new Binding("Section1.EmployeePhoneNumber.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                // The question list is only read by the picker, so OneWay is enough; it is bound
                // before SelectedItem so the selection can be matched against the loaded items.
                SecurityQuestionSpinner.SetBinding(Picker.ItemsSourceProperty, new Binding("Section1.SecurityQuestions", BindingMode.OneWay, null, null, null, viewmodel));
                // TwoWay stores the chosen question back in SelectedSecurityQuestion.
                SecurityQuestionSpinner.SetBinding(Picker.SelectedItemProperty, new Binding("Section1.SelectedSecurityQuestion.Value", BindingMode.TwoWay, null, null, null, viewmodel));
                MothersNameEntry.SetBinding(Entry.TextProperty, new Binding("Section1.MothersFirstName.Value", BindingMode.TwoWay, null, null, null, viewmodel));
            });
                
        }


    }
}
