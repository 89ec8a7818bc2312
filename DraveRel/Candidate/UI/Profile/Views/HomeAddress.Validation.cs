/*
 * Validates the home-address form fields held in the view model vmObj, with one private method per
 * field that returns true when the field passes. Each method paints its field's separator line red
 * on failure or the theme colour "zircon" on success, so calling it refreshes that field's look.
 * Most failing checks also show requiredFieldsGrid and write a localized message into one shared
 * error label, so when several run, the label keeps the text of the last failing check that sets
 * it. Date of birth, email and phone are enforced only when isI9Flow is set.
 */
using System;
using DraveRel.Client.UI.Profile.ViewModels;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Core.Base;
using System.Text.RegularExpressions;
using Core;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class HomeAddress : BaseView
    {
        #region Validations

        bool ValidateLine2()
        {
            // An empty or blank second line is optional and returns before its separator colour is
            // touched.
            if (String.IsNullOrWhiteSpace(vmObj?.Line2))
            {
                return true;
            }
            var isValid = true;
            // Only letters, digits, spaces, slashes and hyphens are allowed, so "Apt 4B/2" passes
            // while "Apt #4" or "Flat 3, Rear" fails.
            var result = Regex.Match(vmObj.Line2, @"^[a-zA-Z0-9 /\-]*$");
            if (result.Success == false)
            {
                isValid = false;
                can_profile_homeAddress_ApartmentSeparator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("HomeAddressValidationError");
            }
            else
            {
                can_profile_homeAddress_ApartmentSeparator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidateDateOfBirth()
        {
            bool isValid = true;

            // Outside the I-9 flow both failing branches are skipped, so the date always passes.
            // Unlike the address checks, a failure here does not show requiredFieldsGrid.
            if (isI9Flow && (string.IsNullOrEmpty(vmObj.DateOfBirth)))
            {
                isValid = false;
                can_profile_homeAddress_dobSeperator.Color = Color.Red;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_i9Form_invalid_dateof_birth");
            }
            else if (isI9Flow && ((global::Core.Common.ValidateDob(Convert.ToDateTime(vmObj.DateOfBirth)) != (Int32)DOBValidation.Success)))
            {
                // Reached when the stored string, converted with Convert.ToDateTime, gets any
                // result other than DOBValidation.Success from Core.Common.ValidateDob; it shows
                // the same message as a missing date.
                isValid = false;
                can_profile_homeAddress_dobSeperator.Color = Color.Red;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_i9Form_invalid_dateof_birth");
            }
            else
            {
                can_profile_homeAddress_dobSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidateEmailAddress()
        {
            var isValid = true;
            // Only a non-empty address in the I-9 flow is checked: an empty one passes, a
            // whitespace-only one fails, and any other value must match the pattern
            // case-insensitively. No message is written and requiredFieldsGrid is left as it is.
            if (isI9Flow && !string.IsNullOrEmpty(vmObj.EmailAddress) && (string.IsNullOrWhiteSpace(vmObj.EmailAddress) || !Regex.IsMatch(vmObj.EmailAddress, @"^((“”)(“”.+?(?<!\\)“”@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&‘\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))((\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase)))
            {
                isValid = false;
                can_profile_homeAddress_emailSeperator.Color = Color.Red;
            }
            else
            {
                can_profile_homeAddress_emailSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidatePhoneNumber()
        {
            // Outside the I-9 flow the phone is not checked, so it is accepted and its separator is
            // reset.
            if (!isI9Flow)
            {
                can_profile_homeAddress_mobileSeperator.Color = ResourceManager.Instance.GetColor("zircon");
                return true;
            }

            if (isI9Flow)
            {
                // A null view model or phone number is reported with the same message as a badly
                // formatted number.
                if (string.IsNullOrEmpty(vmObj?.PhoneNumber))
                {
                    can_profile_homeAddress_mobileSeperator.Color = Color.Red;
                    requiredFieldsGrid.IsVisible = true;
                    res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_i9Form_invalid_phone_number");
                    return false;
                }
            }
            // Digits only, so "+1 555-0100" fails while "15550100" passes. A missing number
            // becomes "", which fails the '+' quantifier.
            if (isI9Flow && !Regex.IsMatch(vmObj?.PhoneNumber ?? "", @"^[0-9]+$", RegexOptions.Multiline))
            {
                can_profile_homeAddress_mobileSeperator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_i9Form_invalid_phone_number");
                return false;
            }

            can_profile_homeAddress_mobileSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            return true;
        }

        private bool ValidateCountry()
        {
            bool isValid = true;
            // A null view model also fails here, because the null-conditional access yields a null
            // country.
            if (string.IsNullOrEmpty(vmObj?.Country) || !(global::Core.Common.ValidateTextField(vmObj.Country)))
            {
                isValid = false;
                can_profile_homeAddress_countrySeperator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_profile_billingAddress_countryvalidationerror");
            }
            else
            {
                can_profile_homeAddress_countrySeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidatePostCode()
        {
            var isValid = true;
            // A blank postcode only turns the separator red; the grid and message are set only
            // when a non-blank code fails the pattern.
            if (String.IsNullOrWhiteSpace(vmObj?.PostCode))
            {
                isValid = false;
                can_profile_homeAddress_postalcodeSeperator.Color = Color.Red;
            }
            else if (!Regex.IsMatch(vmObj.PostCode, vmObj.CountryConfig_PostCodeRegexp.Replace("\\", @"\")))
            {
                // Reached when the code does not match the pattern taken from
                // vmObj.CountryConfig_PostCodeRegexp, so which formats pass depends on the country
                // configuration in the view model.
                isValid = false;
                can_profile_homeAddress_postalcodeSeperator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_can_profile_homeAddress_postcodevalidationerror");
            }
            else
            {
                can_profile_homeAddress_postalcodeSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidateState()
        {
            var isValid = true;
            // A state is required only when the country configuration shows the state field, and a
            // StateIndex of -1 counts as no selection. This failure sets no message and does not
            // show the grid.
            if(vmObj.CountryConfig_IsStateVisible && vmObj.StateIndex == -1)
            {
                isValid = false;
                can_profile_homeAddress_stateSeperator.Color = Color.Red;
            }
            else
            {
                can_profile_homeAddress_stateSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidateCity()
        {
            var isValid = true;
            if (String.IsNullOrWhiteSpace(vmObj?.City) || !(global::Core.Common.ValidateTextField(vmObj.City)))
            {
                // A blank city and one rejected by Core.Common.ValidateTextField get the same
                // message.
                isValid = false;
                can_profile_homeAddress_citySeperator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                res_can_profile_homeAddress_validationerror.Text = Localize.GetString("res_cand_profile_billingAddress_cityvalidationerror");
            }
            else
            {
                can_profile_homeAddress_citySeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }

        private bool ValidateLine1()
        {
            // Computed once because it both drives the check and picks the message below.
            bool isLine1Filled = (String.IsNullOrWhiteSpace(vmObj?.Line1) == false);
            var isValid = true;
            // Unlike the second line, commas are allowed here: "12 Main St., Unit 3" fails only on
            // the full stop, while "12 Main St, Unit 3" passes.
            if (!isLine1Filled || (Regex.Match(vmObj.Line1, @"^[a-zA-Z0-9 ,/\-]*$").Success == false))
            {
                isValid = false;
                can_profile_homeAddress_streetSeperator.Color = Color.Red;
                requiredFieldsGrid.IsVisible = true;
                // A filled but badly formatted line gets the general address message, while an
                // empty one gets the street-required message.
                res_can_profile_homeAddress_validationerror.Text = isLine1Filled ? Localize.GetString("HomeAddressValidationError") : Localize.GetString("res_cand_profile_billingAddress_streetvalidationerror");
            }
            else
            {
                can_profile_homeAddress_streetSeperator.Color = ResourceManager.Instance.GetColor("zircon");
            }
            return isValid;
        }
        #endregion
    }
}
