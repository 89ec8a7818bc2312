/*
 * Unit tests that build the I-9 section view models directly, without any page, and call their
 * section checks. They cover section 1's employee information, citizenship and preparer rules, and
 * section 2's List A documents, preset titles and representative name rule. FilledEmployeeInfo
 * returns a model whose employee information passes; most section 1 tests start from it and change
 * one field at a time. Each test makes its own view model, so no state carries from one test to
 * another.
 */
using System;
using System.IO;
using DraveRel.Enums;
using DraveRel.UI.Profile.ViewModels.I9;
using Xunit;

namespace DraveRel.Tests
{
    // The rules the I-9 pages rest on (section 1, section 2): the section view models
    // that the pages validate before they move on.
    public class I9SectionRuleTests
    {
        /// <summary>
        /// Internal and static so other test classes can reuse it as ready section 1 data. Each
        /// call returns a new model, so callers may change its fields freely.
        /// </summary>
        internal static I9Section1ViewModel FilledEmployeeInfo()
        {
            var s = new I9Section1ViewModel();
            s.LastName.Value = "Rivera";
            s.FirstName.Value = "Ana";
            s.MiddleInitial.Value = "M";
            s.Address.Value = "12 Main Street";
            s.CityOrTown.Value = "Austin";
            s.State.Value = "TX";
            s.ZipCode.Value = "73301";
            s.DateOfBirth.Value = new DateTime(1990, 4, 2);
            s.SocialSecurityNumber.Value = "212-45-6789";
            s.EmployeeEmail.Value = "ana@example.com";
            s.EmployeePhoneNumber.Value = "(512) 555-0100";
            s.SecurityQuestionSelectedIndex = 1;
            s.SecurityQuestionAnswer.Value = "Rex";
            return s;
        }

        [Fact]
        public void EmployeeInfo_complete_is_valid_and_an_empty_last_name_shows_its_message()
        {
            var s = FilledEmployeeInfo();
            // The complete model must pass first, so the failure after the next change comes only
            // from the emptied last name.
            Assert.True(s.IsEmployeeInfoSectionValid());

            s.LastName.Value = "";
            Assert.False(s.IsEmployeeInfoSectionValid());
            // The field's own flag and a non-empty message are both checked, so the page has text
            // to show beside the entry.
            Assert.False(s.LastName.IsValid);
            Assert.False(string.IsNullOrEmpty(s.LastName.ErrorMessage));
        }

        [Fact]
        public void EmployeeInfo_refuses_a_well_known_sample_ssn()
        {
            var s = FilledEmployeeInfo();
            // Differs from the filled value only in its digits, so the refusal and its exact
            // message come from the number alone.
            s.SocialSecurityNumber.Value = "123-45-6789";

            Assert.False(s.IsEmployeeInfoSectionValid());
            Assert.Equal("Please provide a valid SSN", s.SocialSecurityNumber.ErrorMessage);
        }

        [Fact]
        public void EmployeeInfo_takes_a_full_ssn_after_the_masked_one_was_checked()
        {
            var s = FilledEmployeeInfo();
            s.SocialSecurityNumber.Value = "XXX-XX-6789";
            // The masked form passes only when the check is told to expect a masked SSN.
            Assert.True(s.IsEmployeeInfoSectionValid(true, expectsMaskedSsn: true));

            // A full number typed after that masked check must pass the plain call, so the masked
            // check must not leave the field refusing full numbers.
            s.SocialSecurityNumber.Value = "212-45-6789";
            Assert.True(s.IsEmployeeInfoSectionValid(), s.SocialSecurityNumber.ErrorMessage);
        }

        [Fact]
        public void Citizenship_needs_a_status_and_a_permanent_resident_needs_a_number()
        {
            var s = new I9Section1ViewModel();
            // A new model has no status chosen, so the attestation is refused.
            Assert.False(s.IsCitizenshipAttestationSectionValid());

            s.CitizenshipAttestation.Value = CitizenshipEnum.UsCitizen;
            Assert.True(s.IsCitizenshipAttestationSectionValid());

            s.CitizenshipAttestation.Value = CitizenshipEnum.PermanentResident;
            s.PermanentResidentDocType.Value = PermanentResidentDocTypeEnum.AlienRegistrationNumber;
            // A permanent resident with the registration number type chosen but no number is
            // refused, and the message is set on the number field.
            Assert.False(s.IsCitizenshipAttestationSectionValid());
            Assert.False(string.IsNullOrEmpty(s.PermanentResidentAlienRegistrationNumber.ErrorMessage));

            s.PermanentResidentAlienRegistrationNumber.Value = "123456789";
            Assert.True(s.IsCitizenshipAttestationSectionValid());
        }

        [Fact]
        public void Preparer_fields_are_needed_only_when_a_preparer_was_used()
        {
            var s = new I9Section1ViewModel();
            // Until Yes or No is chosen the section is refused; No alone is enough, while Yes
            // needs the preparer's fields.
            Assert.False(s.IsPreparerTranslatorSectionValid());

            s.UsedPreparerOrTranslator.Value = UsedPreparerEnum.No;
            Assert.True(s.IsPreparerTranslatorSectionValid());

            s.UsedPreparerOrTranslator.Value = UsedPreparerEnum.Yes;
            Assert.False(s.IsPreparerTranslatorSectionValid());
            Assert.False(string.IsNullOrEmpty(s.PreparerLastName.ErrorMessage));
        }

        [Fact]
        public void ListA_document_needs_a_type_and_an_expiration_date_in_the_future()
        {
            var s = new I9Section2ViewModel();
            // A new model has no List A type, so it is refused.
            Assert.False(s.IsListADocsValid());

            s.ListADocType = ListADocTypeEnum.UsPassport;
            s.ListADoc1.IssuingAuthority.Value = "United States Department of State";
            s.ListADoc1.DocNumber.Value = "A12345678";
            // A one-byte stream is enough for these checks; they only need an image set on each
            // side.
            s.ListADoc1.FrontImage.Value = new Plugin.Media.Abstractions.MediaFile("front.jpg", () => new MemoryStream(new byte[] { 1 }));
            s.ListADoc1.BackImage.Value = new Plugin.Media.Abstractions.MediaFile("back.jpg", () => new MemoryStream(new byte[] { 2 }));
            // Yesterday's date refuses the document, and the flag is set on the date field itself.
            s.ListADoc1.ExpirationDate.Value = DateTime.Today.AddDays(-1);
            Assert.False(s.IsListADocsValid());
            Assert.False(s.ListADoc1.ExpirationDate.IsValid);

            s.ListADoc1.ExpirationDate.Value = DateTime.Today.AddYears(2);
            // The document's errors are joined into the failure text, so a failing run names the
            // fields refused.
            Assert.True(s.IsListADocsValid(), string.Join("; ", s.ListADoc1.Errors));
        }

        // The F-1 and J-1 student combinations: slot 2 and slot 3 keep their preset titles (I-94
        // and I-20 for the F-1 receipt, I-20 and I-94 for the F-1 passport, DS-2019 and I-94 for
        // the J-1 receipt) and pass their title rules.
        [Theory]
        [InlineData(ListADocTypeEnum.ReceiptReplacementForeignPassportI20I94_F1, I9ListADocTitleEnum.FormI94OrI94A, I9ListADocTitleEnum.FormI20)]
        [InlineData(ListADocTypeEnum.ForeignPassportI20I94_F1, I9ListADocTitleEnum.FormI20, I9ListADocTitleEnum.FormI94OrI94A)]
        [InlineData(ListADocTypeEnum.ReceiptReplacementForeignPassportDS2019I94_J1, I9ListADocTitleEnum.Ds2019, I9ListADocTitleEnum.FormI94OrI94A)]
        public void ListA_student_preset_titles_pass_their_rules(ListADocTypeEnum type, I9ListADocTitleEnum title2, I9ListADocTitleEnum title3)
        {
            var s = new I9Section2ViewModel();
            // Setting the type alone fills slots 2 and 3 with their titles; the test sets no title
            // itself.
            s.ListADocType = type;

            Assert.Equal(title2, s.ListADoc2.Title.Value);
            Assert.Equal(title3, s.ListADoc3.Title.Value);
            Assert.True(s.ListADoc2.Title.Validate(), s.ListADoc2.Title.ErrorMessage);
            Assert.True(s.ListADoc3.Title.Validate(), s.ListADoc3.Title.ErrorMessage);
        }

        // A worker's two-word last name ("De La Cruz") written twice as the representative's
        // last name is refused, as "Lee Lee" is for a worker "Lee".
        [Fact]
        public void AuthorizedRep_refuses_a_two_word_worker_name_written_twice()
        {
            // Arguments run as worker first name, worker last name, representative first name,
            // representative last name; "De La Cruz De La Cruz" is the worker's three-word last
            // name twice in a row.
            Assert.False(DraveRel.UI.Profile.ViewModels.I9.Pages.AuthorizedRepValidator.IsAuthorizedRepNameValid("Maria", "De La Cruz", "Sam", "De La Cruz De La Cruz"));
        }

        // The worker's own full name, written as usual ("Ana Rivera"), as the representative's
        // first name is refused.
        [Fact]
        public void AuthorizedRep_refuses_the_workers_full_name_as_first_name()
        {
            // The representative's first name "Ana Rivera" is the worker's first and last name
            // joined by a space.
            Assert.False(DraveRel.UI.Profile.ViewModels.I9.Pages.AuthorizedRepValidator.IsAuthorizedRepNameValid("Ana", "Rivera", "Ana Rivera", "Okafor"));
        }
    }
}
