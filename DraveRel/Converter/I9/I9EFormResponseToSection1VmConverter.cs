/*
 * Copies the server's flat I-9 form onto the Section 1 view model field by field, parsing dates
 * with the invariant culture and mapping the citizenship status number through
 * IntToCitizenshipEnumConverter. The permanent resident number and the alien number each arrive in
 * one field. Each is routed to one of two view model fields by its shape, while the alien document
 * type is parsed separately from its name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DraveRel.Enums;
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Fills a Section 1 view model from the I-9 form the server holds. An alien or permanent
    /// resident number of the A-number form ("A" and nine digits) is taken as an alien
    /// registration number, any other as a USCIS number.
    /// </summary>
    public class I9EFormResponseToSection1VmConverter
    {
        public II9Section1ViewModel Convert(I9EFormResponse form)
        {
            var vm = new I9Section1ViewModel();
            vm.LastName.Value = form.LastName;
            vm.FirstName.Value = form.FirstName;
            vm.MiddleInitial.Value = form.MiddleInitial;
            vm.OtherLastNamesUsed.Value = form.MaidenName;
            vm.Address.Value = form.Address;
            vm.ApartmentNumber.Value = form.Apt;
            vm.CityOrTown.Value = form.City;
            vm.State.Value = form.State;
            vm.ZipCode.Value = form.ZipCode;
            vm.DateOfBirth.Value = ParseDate(form.Dob);
            vm.SocialSecurityNumber.Value = form.Ssn;
            vm.EmployeeEmail.Value = form.EmailAddress;
            vm.EmployeePhoneNumber.Value = form.TelephoneNumber;

            vm.CitizenshipAttestation.Value = new IntToCitizenshipEnumConverter().Convert(form.CitizenshipStatus);
            // An empty permanent resident number leaves the document type and both number fields
            // untouched.
            if (!string.IsNullOrEmpty(form.LprAlienNumber))
            {
                // "A123456789" matches and becomes an alien registration number; "123456789" or
                // "a123456789" does not match and is taken as a USCIS number.
                if (IsAlienRegistrationNumber(form.LprAlienNumber))
                {
                    vm.PermanentResidentDocType.Value = PermanentResidentDocTypeEnum.AlienRegistrationNumber;
                    vm.PermanentResidentAlienRegistrationNumber.Value = form.LprAlienNumber;
                }
                else
                {
                    vm.PermanentResidentDocType.Value = PermanentResidentDocTypeEnum.UscisNumber;
                    vm.PermanentResidentUscisNumber.Value = form.LprAlienNumber;
                }
            }

            // Case is ignored; a null or unrecognised name gives Unknown.
            vm.AlienDocType.Value = Enum.TryParse(form.AlienDocType, true, out AlienDocTypeEnum alienDocType) ? alienDocType : AlienDocTypeEnum.Unknown;
            // Unlike the branch above, there is no empty check here, so a null or empty alien
            // number is written to the USCIS field.
            if (IsAlienRegistrationNumber(form.AlienNumber))
                vm.AlienAlienRegistrationNumber.Value = form.AlienNumber;
            else
                vm.AlienUscisNumber.Value = form.AlienNumber;
            vm.AlienI94AdmissionNumber.Value = form.AdmissionNumber;
            vm.AlienForeignPassportNumber.Value = form.Passport;
            vm.AlienPassportCountry.Value = form.PassportIssuingAuthority;
            vm.AlienWorkExpirationDate.Value = form.AuthorizedToWorkUntil;

            // A null or empty preparer list means no preparer.
            vm.UsedPreparerOrTranslator.Value = form.Preparers?.Any() == true ? UsedPreparerEnum.Yes : UsedPreparerEnum.No;

            return vm;
        }

        private static bool IsAlienRegistrationNumber(string number) => number != null && Regex.IsMatch(number, "^A\\d{9}$");

        /// <summary>
        /// Shared with the Section 2 converter; text that does not parse gives null instead of
        /// throwing.
        /// </summary>
        internal static DateTime? ParseDate(string text) =>
            DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
    }
}
