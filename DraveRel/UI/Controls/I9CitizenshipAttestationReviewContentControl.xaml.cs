/*
 * A Xamarin.Forms view that shows a read-only summary of a citizenship attestation. One enum
 * bindable property decides which labels and containers are visible. Eight other bindable
 * properties (seven strings and one nullable date) each copy their value into a matching value
 * label when they change. A change of Attestation hides everything, then reveals the set for the
 * chosen category, reading the number properties as they stand at that moment. A number that
 * changes afterwards only rewrites its label text and does not re-run the visibility choice, so
 * binding numbers before the attestation gives the fuller result.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class I9CitizenshipAttestationReviewContentControl : ContentView
    {
        /// <summary>
        /// Any change of Attestation recomputes all visibility. Bindable change callbacks fire only
        /// when the value actually differs, so assigning the same category again will not refresh
        /// visibility after later number changes.
        /// </summary>
        public static readonly BindableProperty AttestationProperty =
            BindableProperty.Create("Attestation", typeof(Enums.CitizenshipEnum), typeof(I9CitizenshipAttestationReviewContentControl),
                defaultValue: Enums.CitizenshipEnum.Unknown, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateLabelVisibility();
                });

        public Enums.CitizenshipEnum Attestation
        {
            get => (Enums.CitizenshipEnum)GetValue(AttestationProperty);
            set => SetValue(AttestationProperty, value);
        }


        /// <summary>
        /// Its change callback only sets the text of the matching value label. Whether that label
        /// row is shown is decided in updatePermanentResidentVisibility, using this value as it
        /// stands when Attestation changes.
        /// </summary>
        public static readonly BindableProperty PermanentResidentAlienRegistrationNumberProperty =
            BindableProperty.Create("PermanentResidentAlienRegistrationNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updatePermanentResidentAlienRegistrationNumber();
                });

        public string PermanentResidentAlienRegistrationNumber
        {
            get => (string)GetValue(PermanentResidentAlienRegistrationNumberProperty);
            set => SetValue(PermanentResidentAlienRegistrationNumberProperty, value);
        }

        public static readonly BindableProperty PermanentResidentUscisNumberProperty =
            BindableProperty.Create("PermanentResidentUscisNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updatePermanentResidentAlienUscisNumber();
                });

        public string PermanentResidentUscisNumber
        {
            get => (string)GetValue(PermanentResidentUscisNumberProperty);
            set => SetValue(PermanentResidentUscisNumberProperty, value);
        }


        /// <summary>
        /// Nullable so an absent date can be shown as "N/A". No default is given, so it starts
        /// null, and the change callback does not fire while it stays null.
        /// </summary>
        public static readonly BindableProperty AlienWorkExpirationDateProperty =
            BindableProperty.Create("AlienWorkExpirationDate", typeof(DateTime?), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienWorkExpirationDate();
                });

        public DateTime? AlienWorkExpirationDate
        {
            get => (DateTime?)GetValue(AlienWorkExpirationDateProperty);
            set => SetValue(AlienWorkExpirationDateProperty, value);
        }

        public static readonly BindableProperty AlienUscisNumberProperty =
            BindableProperty.Create("AlienUscisNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienUscisNumber();
                });

        public string AlienUscisNumber
        {
            get => (string)GetValue(AlienUscisNumberProperty);
            set => SetValue(AlienUscisNumberProperty, value);
        }

        /// <summary>
        /// Like the other number properties, this only feeds label text. Its blankness also gives
        /// it the highest priority in updateAlienVisibility.
        /// </summary>
        public static readonly BindableProperty AlienAlienRegistrationNumberProperty =
            BindableProperty.Create("AlienAlienRegistrationNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienAlienRegistrationNumber();
                });

        public string AlienAlienRegistrationNumber
        {
            get => (string)GetValue(AlienAlienRegistrationNumberProperty);
            set => SetValue(AlienAlienRegistrationNumberProperty, value);
        }

        public static readonly BindableProperty AlienI94AdmissionNumberProperty =
            BindableProperty.Create("AlienI94AdmissionNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienI94AdmissionNumber();
                });

        public string AlienI94AdmissionNumber
        {
            get => (string)GetValue(AlienI94AdmissionNumberProperty);
            set => SetValue(AlienI94AdmissionNumberProperty, value);
        }

        public static readonly BindableProperty AlienForeignPassportNumberProperty =
            BindableProperty.Create("AlienForeignPassportNumber", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienForeignPassportNumber();
                });

        public string AlienForeignPassportNumber
        {
            get => (string)GetValue(AlienForeignPassportNumberProperty);
            set => SetValue(AlienForeignPassportNumberProperty, value);
        }

        public static readonly BindableProperty AlienPassportCountryProperty =
            BindableProperty.Create("AlienPassportCountry", typeof(string), typeof(I9CitizenshipAttestationReviewContentControl),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((I9CitizenshipAttestationReviewContentControl)bindable).updateAlienPassportCountry();
                });

        public string AlienPassportCountry
        {
            get => (string)GetValue(AlienPassportCountryProperty);
            set => SetValue(AlienPassportCountryProperty, value);
        }

        public I9CitizenshipAttestationReviewContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every category label and container is hidden first, so moving between categories cannot
        /// leave rows from the earlier one showing. For example, going from PermanentResident to
        /// UsCitizen hides the permanent-resident container before showing the citizen label.
        /// </summary>
        private void updateLabelVisibility()
        {
            UsCitizenLabel.IsVisible = false;
            NonCitizenNationalLabel.IsVisible = false;

            PermanentResidentContainer.IsVisible = false;
            LawfulPermanentResidentLabel.IsVisible = false;
            PermanentResidentANumberLabel.IsVisible = false;
            PermanentResidentUscisNumberLabel.IsVisible = false;

            AlienContainer.IsVisible = false;
            AlienWorkExpirationDateLabel.IsVisible = false;
            AlienANumberLabel.IsVisible = false;
            AlienUscisLabel.IsVisible = false;
            AlienI94AdmissionNumberLabel.IsVisible = false;
            AlienPassportNumberLabel.IsVisible = false;
            AlienPassportCountryLabel.IsVisible = false;

            switch (Attestation)
            {
                case Enums.CitizenshipEnum.UsCitizen:
                    updateUsCitizenVisibility();
                    break;
                case Enums.CitizenshipEnum.NonCitizenNational:
                    updateNonCitizenNationalVisibility();
                    break;
                case Enums.CitizenshipEnum.PermanentResident:
                    updatePermanentResidentVisibility();
                    break;
                case Enums.CitizenshipEnum.AlienAuthorizedToWork:
                    updateAlienVisibility();
                    break;
                // Unknown, or any value not listed, leaves everything hidden by the reset above.
                default:
                    return;
            }
        }

        /// <summary>
        /// Shows the alien container and the expiration-date row, plus exactly one identifying row
        /// chosen by priority.
        /// </summary>
        private void updateAlienVisibility()
        {
            AlienContainer.IsVisible = true;

            // If the date was never assigned, its callback never ran and the label is still blank.
            // Calling the formatter here fills it, with "N/A" when the date is null.
            if (string.IsNullOrWhiteSpace(AlienWorkExpirationDateValLabel.Text))
            {
                updateAlienWorkExpirationDate();
            }
            // The expiration row is shown for this category even when the date is absent, because
            // the text falls back to "N/A".
            AlienWorkExpirationDateLabel.IsVisible = true;

            // Priority order is A-number, then USCIS number, then I-94 admission number, and
            // finally passport number with country. Whitespace counts as blank. For example, an
            // A-number of "  " with a USCIS number of "123" shows only the USCIS row.
            if (!string.IsNullOrWhiteSpace(AlienAlienRegistrationNumber))
            {
                AlienANumberLabel.IsVisible = true;
            }
            else if (!string.IsNullOrWhiteSpace(AlienUscisNumber))
            {
                AlienUscisLabel.IsVisible = true;
            }
            else if (!string.IsNullOrWhiteSpace(AlienI94AdmissionNumber))
            {
                AlienI94AdmissionNumberLabel.IsVisible = true;
            }
            else
            {
                AlienPassportNumberLabel.IsVisible = true;
                AlienPassportCountryLabel.IsVisible = true;
            }
        }

        private void updateAlienI94AdmissionNumber()
        {
            AlienI94AdmissionNumberValLabel.Text = AlienI94AdmissionNumber;
        }

        private void updateAlienUscisNumber()
        {
            AlienUscisNumberValLabel.Text = AlienUscisNumber;
        }

        private void updateAlienWorkExpirationDate()
        {
            // In this custom format "/" is replaced by the current culture's date separator,
            // giving a two-digit month, a two-digit day and a four-digit year. A null date gives
            // "N/A".
            AlienWorkExpirationDateValLabel.Text = AlienWorkExpirationDate?.ToString("MM/dd/yyyy") ?? "N/A";
        }

        /// <summary>
        /// The lawful-permanent-resident label is always shown for this category. An A-number takes
        /// priority over a USCIS number. When both are blank, no number row appears.
        /// </summary>
        private void updatePermanentResidentVisibility()
        {
            PermanentResidentContainer.IsVisible = true;
            LawfulPermanentResidentLabel.IsVisible = true;

            if (!string.IsNullOrWhiteSpace(PermanentResidentAlienRegistrationNumber))
            {
                PermanentResidentANumberLabel.IsVisible = true;
            }
            else if (!string.IsNullOrWhiteSpace(PermanentResidentUscisNumber))
            {
                PermanentResidentUscisNumberLabel.IsVisible = true;
            }
        }

        private void updateNonCitizenNationalVisibility()
        {
            NonCitizenNationalLabel.IsVisible = true;
        }

        private void updateUsCitizenVisibility()
        {
            UsCitizenLabel.IsVisible = true;
        }

        private void updatePermanentResidentAlienRegistrationNumber()
        {
            PermanentResidentAlienRegistrationNumberValLabel.Text = PermanentResidentAlienRegistrationNumber;
        }

        private void updatePermanentResidentAlienUscisNumber()
        {
            // Feeds the permanent-resident USCIS row. Its visibility is controlled only by
            // updatePermanentResidentVisibility.
            PermanentResidentUscisNumberValLabel.Text = PermanentResidentUscisNumber;
        }

        private void updateAlienAlienRegistrationNumber()
        {
            AlienAlienRegistrationNumberValLabel.Text = AlienAlienRegistrationNumber;
        }

        private void updateAlienForeignPassportNumber()
        {
            AlienForeignPassportNumberValLabel.Text = AlienForeignPassportNumber;
        }

        private void updateAlienPassportCountry()
        {
            // The country value goes into a label named for the foreign passport. It is revealed
            // together with the passport number row in the fallback branch of
            // updateAlienVisibility.
            AlienForeignPassportCountryValLabel.Text = AlienPassportCountry;
        }
	}
}
