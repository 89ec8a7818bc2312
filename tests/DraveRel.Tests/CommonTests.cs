/*
 * Checks the return codes and formatting rules of Core.Common's static helpers by calling them
 * directly, with no app fixture. One fact changes the shared static UriFactory.languageId and ends
 * by setting it back to 1 through an unknown language code.
 */
using System;
using Core;
using DraveRel.Core;
using Xunit;

namespace DraveRel.Tests
{
    // Rules held by Core.Common's helpers.
    public class CommonTests
    {
        [Fact]
        public void SsnValidationReturnsEmptyMalformedOrValidCodes()
        {
            // A well-formed number gives 4, an empty string gives -4, and a number starting 666 or
            // lacking dashes gives -99.
            Assert.Equal(4, Common.ValidateSSN("123-45-6789"));
            Assert.Equal(-4, Common.ValidateSSN(""));
            Assert.Equal(-99, Common.ValidateSSN("666-45-6789"));
            Assert.Equal(-99, Common.ValidateSSN("123456789"));
            // The masked form is checked on its last four digits alone, so all zeros there fail.
            Assert.Equal(4, Common.ValidateMaskedSSN("XXX-XX-6789"));
            Assert.Equal(-99, Common.ValidateMaskedSSN("XXX-XX-0000"));
        }

        [Fact]
        public void NamesAllowOnlyLettersWithSingleSeparators()
        {
            // Each validator has its own success code: 1 for a first name, 3 for a last name; null
            // gives -3.
            Assert.Equal(1, Common.ValidateFirstName("Mary-Ann"));
            Assert.Equal(3, Common.ValidateLastName("O'Neil"));
            Assert.Equal(-99, Common.ValidateLastName("Smith--Jones"));
            Assert.Equal(-3, Common.ValidateLastName(null));
            // A 121-character signature is rejected even though every character is a letter.
            Assert.Equal(-99, Common.ValidateESignature(new string('a', 121)));
        }

        [Fact]
        public void PhoneAndSsnAreFormattedWhileTyping()
        {
            Assert.Equal("(2", Common.USPhoneNumberFormat("2", ""));
            // The closing parenthesis and space are added as soon as the third digit comes in.
            Assert.Equal("(212) ", Common.USPhoneNumberFormat("(212", "(21"));
            // While deleting (the new text is shorter than the old), the text is returned as
            // typed.
            Assert.Equal("(212) 55", Common.USPhoneNumberFormat("(212) 55", "(212) 555"));
            Assert.Equal("2125551234", Common.CleanPhoneNumberFormat("(212) 555-1234"));

            string input = "1234", output = "123";
            Common.SetupValidSSN(ref input, ref output);
            Assert.Equal("123-4", output);
            input = "123-45-67890"; output = "123-45-6789";
            Common.SetupValidSSN(ref input, ref output);
            Assert.Equal("123-45-6789", output);
        }

        [Fact]
        public void ExpiryIgnoresTheNoDateMarkers()
        {
            Assert.True(Common.CheckIfExpiredBasedOnSystemDate(DateTime.Today.AddDays(-1)));
            Assert.False(Common.CheckIfExpiredBasedOnSystemDate(DateTime.Today));
            // 1900-01-01 and DateTime.MinValue stand for no date and never count as expired or
            // about to expire.
            Assert.False(Common.CheckIfExpiredBasedOnSystemDate(new DateTime(1900, 1, 1)));
            // With a 30-day window, a date exactly 30 days ahead counts as about to expire; one 31
            // days ahead does not.
            Assert.True(Common.CheckIfAboutToExpire(DateTime.Today.AddDays(30), 30));
            Assert.False(Common.CheckIfAboutToExpire(DateTime.Today.AddDays(31), 30));
            Assert.False(Common.CheckIfAboutToExpire(DateTime.MinValue, 30));
        }

        [Fact]
        public void LanguageCodeSelectsLanguageIdAndDateCulture()
        {
            var date = new DateTime(2024, 3, 5);

            Common.SetUriFactoryLanguageId("de");
            Assert.Equal(2, UriFactory.languageId);
            Assert.Equal("März", Common.GetFormattedDateLanguage("MMMM", date));

            Common.SetUriFactoryLanguageId("xx");
            Assert.Equal(1, UriFactory.languageId);
            Assert.Equal("March", Common.GetFormattedDateLanguage("MMMM", date));
        }

        [Fact]
        public void UploadsAcceptOnlyListedExtensions()
        {
            // The extension must include its leading dot, and the check ignores case.
            Assert.True(Common.ValidateFileFormate(".PDF"));
            Assert.False(Common.ValidateFileFormate("pdf"));
            Assert.False(Common.ValidateFileFormate(".exe"));
        }
    }
}
