/*
 * Responds to taps on the form's header, option list and navigation controls. A tapped option's
 * Description acts as its id: it marks that option's radio image as selected and, for
 * "non_citizen", first resets the SSN and input state on MDataObject.
 */
using System;
using Core.Base;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9VerificationForm : BaseView
    {
        public I9VerificationForm()
        {
			InitializeComponent();
		}

        void Handle_Header_StatusBar_Pressed(object sender, EventArgs e)
        {
            // Scroll to top
            if (FormScrollView != null)
            {
                // The scroll is not awaited, so the handler returns before the animation finishes.
                FormScrollView.ScrollToAsync(0, 0, true);
            }
        }

        private void HandleListItem_Tapped(object sender, EventArgs e)
        {
			// The sender must be a TapGestureRecognizer whose CommandParameter is an
			// I9PageSelectionInfo, or these casts throw InvalidCastException.
			var id = ((Core.DataClasses.I9PageSelectionInfo)((TapGestureRecognizer)sender).CommandParameter).Description;
   
			if (id.Equals("non_citizen"))
			{
				// A fresh subject seeded with true replaces the old one, so subscribers to the
				// previous subject see no later values.
				this.MDataObject.ShowSSNAlertSubject = new System.Reactive.Subjects.BehaviorSubject<bool>(true);
				this.MDataObject.NonCitizenFieldsVisible = false;
				this.MDataObject.SsnFieldText = "";
				this.MDataObject.InputFieldsEnabled = false;
				this.DisplayNonCitizenTextVisible = true;

				if (DeviceInfo.Instance.IsTablet())
				{
					this.MDataObject.StepCountColor = Color.White;
					this.MDataObject.StepBackgroundColor = UIColors.CandidateOrangeColor;
				}
            }

            foreach (var item in this.MDataObject.ListItems) {
                // Every item whose Description equals the tapped id shows the selected image, and
                // all others are cleared.
                item.RadioButtonCheckImage = id.Equals(item.Description) ? "selected_radio.png" : "unselected_radio.png";
            }
        }

        private async void Handle_See_Instructions_Tapped(object sender, EventArgs e)
        {
			await Navigation.PushAsync(new I9VerificationInformation(true), true);
        }

        void Handle_Back_Tapped(System.Object sender, System.EventArgs e)
        {
            // This pops a modal page, whereas the instructions handler pushes onto the normal
            // navigation stack.
            Navigation.PopModalAsync();
        }

        void Handle_Instructions_Tapped(object sender, System.EventArgs e)
        {
            Instructions.NavigateToScreen(NavigationExtension.GetCurrentPage());
        }
    }
}
