/*
 * Builds the review view for the citizenship attestation step in code, as a content control whose
 * nine bindable properties are bound to fields under Section1 of the page's
 * II9ReviewEditPageViewModel. Each field goes through the same four steps: a BindingExtension gets
 * a path string and a TypedBinding, the extension is turned into a BindingBase through
 * ProvideValue, and that binding is set on the matching control property. The typed binding's
 * getter and setter walk view model, Section1, field and Value, stopping quietly wherever a link
 * is null, while its handler list re-evaluates the binding when any link in that chain raises a
 * change. The finished control is returned as object.
 */
using System;

using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    /// <summary>
    /// Citizenship review and edit page.
    /// </summary>
    public partial class I9ReviewEditPage : Controls.I9BasePage
    {
        /// <summary>
        /// Loads the data template for the Citizenship Attestation step.
        /// </summary>
        /// <returns>View for the data bindings in the Citizenship Attestation step.</returns>
        private object LoadDataTemplate()
        {
            // The control is created fresh on every call, so each returned view carries its own
            // set of bindings and does not share state with earlier instances.
            Controls.I9CitizenshipAttestationReviewContentControl contentControl =
                new Controls.I9CitizenshipAttestationReviewContentControl();
            // Gives the new control a name scope of its own, so element names registered inside it
            // are resolved there rather than clashing with names in the page.
            NameScope.SetNameScope(contentControl, new NameScope());

            // Set Bindings for permanent resident alien registration number.
            BindingExtension permanentResidentAlienRegistrationNumberBind = new BindingExtension();
            // The path string mirrors the typed getter below; because TypedBinding is also set,
            // ProvideValue hands back the typed binding rather than building a reflection binding
            // from this path.
            permanentResidentAlienRegistrationNumberBind.Path = "Section1.PermanentResidentAlienRegistrationNumber.Value";
            // The getter returns a tuple whose second element tells the binding whether a value
            // was found: with view model, Section1 and the field all non-null it yields (Value,
            // true), otherwise default, which is (null, false), so a missing link counts as
            // unresolved instead of supplying an empty string.
            permanentResidentAlienRegistrationNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.PermanentResidentAlienRegistrationNumber != null
                        ? (vm.Section1.PermanentResidentAlienRegistrationNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        // A write back from the control is dropped silently when the view model,
                        // Section1 or the field object is null, so editing before the view model
                        // is fully built throws nothing and changes nothing.
                        if (vm?.Section1?.PermanentResidentAlienRegistrationNumber != null)
                            vm.Section1.PermanentResidentAlienRegistrationNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "PermanentResidentAlienRegistrationNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.PermanentResidentAlienRegistrationNumber, "Value")
                    });
            // Casting to the generic markup extension interface returns a BindingBase, which
            // SetBinding needs; a null service provider is passed, which suffices here because the
            // typed binding already holds everything it needs.
            var perresidbind = ((IMarkupExtension<BindingBase>)permanentResidentAlienRegistrationNumberBind).ProvideValue(null);
            // No Source is given, so the binding resolves against the control's BindingContext,
            // which it takes from its parent once placed in the page.
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.PermanentResidentAlienRegistrationNumberProperty, perresidbind);

            // Set Bindings for permanent resident USCIS number.
            BindingExtension permanentResidentUscisNumberBind = new BindingExtension();
            // Same pattern as the registration number above, here reading and writing the
            // permanent resident USCIS number field.
            permanentResidentUscisNumberBind.Path = "Section1.PermanentResidentUscisNumber.Value";
            permanentResidentUscisNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.PermanentResidentUscisNumber != null
                        ? (vm.Section1.PermanentResidentUscisNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.PermanentResidentUscisNumber != null)
                            vm.Section1.PermanentResidentUscisNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "PermanentResidentUscisNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.PermanentResidentUscisNumber, "Value")
                    });
            // Each field gets its own extension and binding object; reusing one TypedBinding
            // instance across two targets would tie them to a single binding.
            var perresiduscisbind = ((IMarkupExtension<BindingBase>)permanentResidentUscisNumberBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.PermanentResidentUscisNumberProperty, perresiduscisbind);

            // Set Bindings for alien work expiration date.
            BindingExtension alienWorkExpirationDateBind = new BindingExtension();
            // This binding carries a nullable DateTime, so a field whose Value is null passes null
            // through to the control, which differs from the (default, false) result when the
            // field object itself is missing.
            alienWorkExpirationDateBind.Path = "Section1.AlienWorkExpirationDate.Value";
            // The handler array lists the chain from root to leaf: the view model is watched for a
            // change of Section1, Section1 for a replaced AlienWorkExpirationDate object, and that
            // object for a change of Value, so replacing any link refreshes the control.
            alienWorkExpirationDateBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, System.DateTime?>(
                    vm => vm?.Section1?.AlienWorkExpirationDate != null
                        ? (vm.Section1.AlienWorkExpirationDate.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        // The setter only writes when the whole chain exists; for example, with
                        // Section1 set but AlienWorkExpirationDate null, a date picked on the
                        // control is discarded and the view model stays unchanged.
                        if (vm?.Section1?.AlienWorkExpirationDate != null)
                            vm.Section1.AlienWorkExpirationDate.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienWorkExpirationDate"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienWorkExpirationDate, "Value")
                    });
            // Produces the date binding that is then attached to AlienWorkExpirationDateProperty.
            var alienWorkExpirationDateBindBind = ((IMarkupExtension<BindingBase>)alienWorkExpirationDateBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienWorkExpirationDateProperty, alienWorkExpirationDateBindBind);

            // Set Bindings for alien alien registration number.
            BindingExtension alienAlienRegistrationNumberBind = new BindingExtension();
            // The alien registration number field under Section1 is bound here, kept separate from
            // the permanent resident registration number bound earlier.
            alienAlienRegistrationNumberBind.Path = "Section1.AlienAlienRegistrationNumber.Value";
            alienAlienRegistrationNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.AlienAlienRegistrationNumber != null
                        ? (vm.Section1.AlienAlienRegistrationNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.AlienAlienRegistrationNumber != null)
                            vm.Section1.AlienAlienRegistrationNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienAlienRegistrationNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienAlienRegistrationNumber, "Value")
                    });
            var alienAlienRegistrationNumberBindBind = ((IMarkupExtension<BindingBase>)alienAlienRegistrationNumberBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienAlienRegistrationNumberProperty, alienAlienRegistrationNumberBindBind);

            // Set Bindings for alien uscis number.
            BindingExtension alienUscisNumberBind = new BindingExtension();
            // Binds the alien USCIS number field; like the other text fields it uses a string
            // TypedBinding with the same null-tolerant getter and setter.
            alienUscisNumberBind.Path = "Section1.AlienUscisNumber.Value";
            alienUscisNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.AlienUscisNumber != null
                        ? (vm.Section1.AlienUscisNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.AlienUscisNumber != null)
                            vm.Section1.AlienUscisNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienUscisNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienUscisNumber, "Value")
                    });
            var alienUscisNumberBindBind = ((IMarkupExtension<BindingBase>)alienUscisNumberBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienUscisNumberProperty, alienUscisNumberBindBind);

            // Set Bindings for alien I-94 admission number.
            BindingExtension alienI94AdmissionNumberBind = new BindingExtension();
            // Binds the I-94 admission number field by the same getter, setter and three-handler
            // chain as the fields above.
            alienI94AdmissionNumberBind.Path = "Section1.AlienI94AdmissionNumber.Value";
            alienI94AdmissionNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.AlienI94AdmissionNumber != null
                        ? (vm.Section1.AlienI94AdmissionNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.AlienI94AdmissionNumber != null)
                            vm.Section1.AlienI94AdmissionNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienI94AdmissionNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienI94AdmissionNumber, "Value")
                    });
            var alienI94AdmissionNumberBindBind = ((IMarkupExtension<BindingBase>)alienI94AdmissionNumberBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienI94AdmissionNumberProperty, alienI94AdmissionNumberBindBind);

            // Set Bindings for alien foreign passport number.
            BindingExtension alienForeignPassportNumberBind = new BindingExtension();
            // Binds the foreign passport number field; its handlers watch Section1 and then
            // AlienForeignPassportNumber for replacement or a change of Value.
            alienForeignPassportNumberBind.Path = "Section1.AlienForeignPassportNumber.Value";
            alienForeignPassportNumberBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.AlienForeignPassportNumber != null
                        ? (vm.Section1.AlienForeignPassportNumber.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.AlienForeignPassportNumber != null)
                            vm.Section1.AlienForeignPassportNumber.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienForeignPassportNumber"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienForeignPassportNumber, "Value")
                    });
            var alienForeignPassportNumberBindBind = ((IMarkupExtension<BindingBase>)alienForeignPassportNumberBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienForeignPassportNumberProperty, alienForeignPassportNumberBindBind);

            // Set Bindings for alien passport country.
            BindingExtension alienPassportCountryBind = new BindingExtension();
            // Binds the passport country as a plain string, so whatever string the view model
            // holds in Value reaches the control unchanged.
            alienPassportCountryBind.Path = "Section1.AlienPassportCountry.Value";
            alienPassportCountryBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, string>(
                    vm => vm?.Section1?.AlienPassportCountry != null
                        ? (vm.Section1.AlienPassportCountry.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        if (vm?.Section1?.AlienPassportCountry != null)
                            vm.Section1.AlienPassportCountry.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "AlienPassportCountry"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.AlienPassportCountry, "Value")
                    });
            var alienPassportCountryBindBind = ((IMarkupExtension<BindingBase>)alienPassportCountryBind).ProvideValue(null);
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AlienPassportCountryProperty, alienPassportCountryBindBind);

            // Set Bindings for citizenship attestation.
            BindingExtension citizenshipAttestationBind = new BindingExtension();
            // The attestation choice itself is bound last, using the enum type rather than a
            // string.
            citizenshipAttestationBind.Path = "Section1.CitizenshipAttestation.Value";
            // For an enum the unresolved result is (default(CitizenshipEnum), false); the false
            // flag is what marks the value as missing, since the default enum member could
            // otherwise be mistaken for a real choice.
            citizenshipAttestationBind.TypedBinding =
                new TypedBinding<II9ReviewEditPageViewModel, Enums.CitizenshipEnum>(
                    vm => vm?.Section1?.CitizenshipAttestation != null
                        ? (vm.Section1.CitizenshipAttestation.Value, true)
                        : default,
                    (vm, v) =>
                    {
                        // Assigns the attestation selected on the control back to the view model
                        // only when Section1 and its CitizenshipAttestation field both exist.
                        if (vm?.Section1?.CitizenshipAttestation != null)
                            vm.Section1.CitizenshipAttestation.Value = v;
                    },
                    new[]
                    {
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath, "Section1"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1, "CitizenshipAttestation"),
                        new Tuple<Func<II9ReviewEditPageViewModel, object>, string>(vmPath => vmPath.Section1.CitizenshipAttestation, "Value")
                    });
            // Produces the binding for the attestation value, which is attached to
            // AttestationProperty rather than to a property named after the view model field.
            var citizenshipAttestationBindBind = ((IMarkupExtension<BindingBase>)citizenshipAttestationBind).ProvideValue(null);
            // Control properties are bound in declaration order, but each binding only reads
            // through its own chain, so the order of these nine blocks does not affect the values
            // shown.
            contentControl.SetBinding(Controls.I9CitizenshipAttestationReviewContentControl.AttestationProperty, citizenshipAttestationBindBind);

            // Returned as object; the bindings resolve only after a BindingContext of type
            // II9ReviewEditPageViewModel reaches the control.
            return contentControl;
        }
    }
}
