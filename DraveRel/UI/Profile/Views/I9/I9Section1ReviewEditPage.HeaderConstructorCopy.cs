/*
 * Extends the I-9 Section 1 review/edit page with a bindable flag that shows or hides the page
 * header's button, a constructor that loads the page's XAML, and a factory for a data template
 * that builds a citizenship attestation review control. The flag's change callback writes straight
 * to the header, and the template's controls read Section1 fields from whatever binding context
 * they get.
 */
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
	public partial class I9Section1ReviewEditPage : Controls.I9BasePage
	{
		/// <summary>
		/// Defaults to false. Xamarin.Forms runs the change callback only when the value actually
		/// changes, so the header is left as declared until the flag is first set to true.
		/// </summary>
		public static readonly BindableProperty ShowSaveButtonProperty = 
		BindableProperty.Create(nameof(ShowSaveButton), typeof(bool), typeof(I9Section1ReviewEditPage), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			// The pattern match skips the update if the callback gets any other bindable type or a
			// non-bool value.
			if(bindable is I9Section1ReviewEditPage page && newValue is bool show)
			{
				page.MainPageHeader.ShowButton = show;
				// The text is written on every change, including when the button is hidden.
				page.MainPageHeader.ButtonText = "Save";
			}
		});

		public bool ShowSaveButton
		{
			get => (bool)GetValue(ShowSaveButtonProperty);
			set => SetValue(ShowSaveButtonProperty, value);
		}

		public I9Section1ReviewEditPage() => InitializeComponent();

		/// <summary>
		/// Each time the template is realized, it creates a fresh control. The binding paths are
		/// relative, so the control's binding context must expose Section1, and each field used
		/// must have a Value member.
		/// </summary>
		private static DataTemplate CreateCitizenshipAttestationReviewTemplate() => new DataTemplate(() =>
		{
			var control = new Controls.I9CitizenshipAttestationReviewContentControl();
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.PermanentResidentAlienRegistrationNumberProperty, "Section1.PermanentResidentAlienRegistrationNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.PermanentResidentUscisNumberProperty, "Section1.PermanentResidentUscisNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienWorkExpirationDateProperty, "Section1.AlienWorkExpirationDate.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienAlienRegistrationNumberProperty, "Section1.AlienAlienRegistrationNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienUscisNumberProperty, "Section1.AlienUscisNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienI94AdmissionNumberProperty, "Section1.AlienI94AdmissionNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienForeignPassportNumberProperty, "Section1.AlienForeignPassportNumber.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienPassportCountryProperty, "Section1.AlienPassportCountry.Value");
			control.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AttestationProperty, "Section1.CitizenshipAttestation.Value");
			return control;
		});
	}
}
