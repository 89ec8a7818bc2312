/*
 * Runs each validation rule on sample values and checks the pass or fail result, then walks a
 * ValidatableObject through value changes, validation and clearing. String rules are picked by
 * name from StringRule, so one theory table can cover them all. Date rules get dates built as day
 * offsets from today. The ValidatableObject tests check Errors, ErrorMessage, IsValid and
 * NeedsValidation after each step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DraveRel.Enums;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using Xunit;

namespace DraveRel.Tests
{
    // The form validation rules and ValidatableObject, which the I-9, timesheet and sign-in
    // view models build their fields from.
    public class ValidationTests
    {
        /// <summary>
        /// Every rule gets the message "e", so the theory can check that a failure carries exactly
        /// that text. The trailing true argument on the optional variants makes empty input pass.
        /// An unknown name throws, so a mistyped row fails instead of testing nothing.
        /// </summary>
        private static IValidationRule<string> StringRule(string name) => name switch
        {
            "NotEmpty" => new NotEmptyValidationRule("e"),
            "Email" => new EmailAddressValidationRule("e"),
            "EmailOptional" => new EmailAddressValidationRule("e", true),
            "LettersOnly" => new LettersOnlyValidationRule("e", false),
            "LettersAndSpaces" => new LettersOnlyValidationRule("e", true),
            "NumbersOnly" => new NumbersOnlyValidationRule("e"),
            "MinLength3" => new MinLengthValidationRule(3, "e"),
            "MaxLength5" => new MaxLengthValidationRule(5, "e"),
            "Regex" => new RegularExpressionValidationRule("^A\\d{9}$", "e"),
            "RegexOptional" => new RegularExpressionValidationRule("^A\\d{9}$", "e", true),
            "AnyRegex" => new MultipleRegularExpressionValidationRule(new List<string> { "^\\d{3}$", "^[a-z]{2}$" }, "e"),
            "Float" => new FloatParsableValidationRule("e", NumberStyles.Float),
            "FloatDigitsOnly" => new FloatParsableValidationRule("e"),
            "NotMatch" => new ValueMustNotMatchValidationRule(new List<string> { "N/A" }, "e"),
            "IssuingAuthority" => new IssuingAuthorityValidationRule("e"),
            "Accepted" => new MatchesAcceptedValuesValidationRule<string>("e", new List<string> { "Yes", "No" }),
            "AcceptedOptional" => new MatchesAcceptedValuesValidationRule<string>("e", new List<string> { "Yes" }, true),
            _ => throw new ArgumentException(name)
        };

        /// <summary>
        /// Rows worth noting: "" passes MinLength3 and " ab" counts its space to reach 3. AnyRegex
        /// passes when any one pattern matches ("123" the first, "ab" the second). NotMatch and
        /// Accepted compare case-sensitively. IssuingAuthority rejects the select prompt and an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData("NotEmpty", "x", true)]
        [InlineData("NotEmpty", "  ", false)]
        [InlineData("Email", "a.b@example.com", true)]
        [InlineData("Email", "a.b@", false)]
        [InlineData("Email", "mail a.b@example.com now", false)]
        [InlineData("Email", "", false)]
        [InlineData("EmailOptional", "", true)]
        [InlineData("LettersOnly", "Anna", true)]
        [InlineData("LettersOnly", "Anna Lee", false)]
        [InlineData("LettersOnly", null, true)]
        [InlineData("LettersAndSpaces", "Anna Lee", true)]
        [InlineData("NumbersOnly", "007", true)]
        [InlineData("NumbersOnly", "-5", false)]
        [InlineData("MinLength3", "ab", false)]
        [InlineData("MinLength3", " ab", true)]
        [InlineData("MinLength3", "", true)]
        [InlineData("MaxLength5", "abcde", true)]
        [InlineData("MaxLength5", "abcdef", false)]
        [InlineData("Regex", "A123456789", true)]
        [InlineData("Regex", "A12", false)]
        [InlineData("Regex", "", false)]
        [InlineData("RegexOptional", "", true)]
        [InlineData("AnyRegex", "123", true)]
        [InlineData("AnyRegex", "ab", true)]
        [InlineData("AnyRegex", "1b", false)]
        [InlineData("AnyRegex", " ", false)]
        [InlineData("Float", "1.5", true)]
        [InlineData("Float", "abc", false)]
        [InlineData("FloatDigitsOnly", "1.5", false)]
        [InlineData("NotMatch", "N/A", false)]
        [InlineData("NotMatch", "n/a", true)]
        [InlineData("IssuingAuthority", "-- Select Issuing Authority --", false)]
        [InlineData("IssuingAuthority", "Texas", true)]
        [InlineData("IssuingAuthority", "", false)]
        [InlineData("Accepted", "Yes", true)]
        [InlineData("Accepted", "yes", false)]
        [InlineData("AcceptedOptional", "", true)]
        public void TextRulesAcceptOnlyTheirFormat(string rule, string value, bool valid)
        {
            var result = StringRule(rule).Validate(value);

            Assert.Equal(valid, result.IsValid);
            // A valid result may have a null ErrorDescription, which the ?. operator turns into a
            // null message. An invalid one must carry "e".
            Assert.Equal(valid ? null : "e", result.ErrorDescription?.Message);
        }

        /// <summary>
        /// Adult offsets are -365 * 19 = -6935 days, about nineteen years back, and -365 * 17 =
        /// -6205 days, about seventeen years back. AtMost3DaysOut accepts any past date but rejects
        /// null.
        /// </summary>
        [Theory]
        [InlineData("InTheFuture", 1, true)]
        [InlineData("InTheFuture", 0, false)]
        [InlineData("InTheFuture", null, false)]
        [InlineData("InTheFutureOptional", null, true)]
        [InlineData("AtMost3DaysOut", 3, true)]
        [InlineData("AtMost3DaysOut", 4, false)]
        [InlineData("AtMost3DaysOut", -30, true)]
        [InlineData("AtMost3DaysOut", null, false)]
        [InlineData("Adult", -365 * 19, true)]
        [InlineData("Adult", -365 * 17, false)]
        [InlineData("Adult", null, false)]
        [InlineData("NotNull", 0, true)]
        [InlineData("NotNull", null, false)]
        [InlineData("EqualsToday", 0, true)]
        [InlineData("EqualsToday", 1, false)]
        public void DateRulesCompareCalendarDaysFromToday(string rule, int? daysFromToday, bool valid)
        {
            // The time is set to noon, so it differs from both midnight and the current time.
            // Offset 0 still fails InTheFuture and passes EqualsToday, which shows these rules
            // compare calendar days.
            DateTime? date = daysFromToday.HasValue ? DateTime.Today.AddDays(daysFromToday.Value).AddHours(12) : (DateTime?)null;
            // Any name not listed, here only "EqualsToday", falls through to the last arm.
            IValidationRule<DateTime?> validation = rule switch
            {
                "InTheFuture" => new DateMustBeInTheFutureValidationRule("e"),
                "InTheFutureOptional" => new DateMustBeInTheFutureValidationRule("e", true),
                "AtMost3DaysOut" => new DateMustNotBeMoreThanNDaysOutValidationRule(3, "e"),
                "Adult" => new MustBe18YearsOldValidationRule("e"),
                "NotNull" => new NotNullValidationRule("e"),
                _ => new DateEqualsValidationRule(DateTime.Today, "e")
            };

            Assert.Equal(valid, validation.Validate(date).IsValid);
        }

        /// <summary>
        /// Zero passes but NaN fails. Null passes only when the optional flag is true.
        /// </summary>
        [Theory]
        [InlineData(0.0, false, true)]
        [InlineData(-0.5, false, false)]
        [InlineData(double.NaN, false, false)]
        [InlineData(null, false, false)]
        [InlineData(null, true, true)]
        public void MustBePositiveAcceptsZeroAndUpAndNullOnlyWhenOptional(double? value, bool optional, bool valid)
        {
            Assert.Equal(valid, new MustBePositiveValidationRule("e", optional).Validate(value).IsValid);
        }

        [Fact]
        public void I9ChoiceRulesRejectUnknownAndOtherTitles()
        {
            // Unknown is the rejected value. Any other status, such as UsCitizen, passes.
            Assert.False(new NotUnknownCitizenshipStatusValidationRule("e").Validate(CitizenshipEnum.Unknown).IsValid);
            Assert.True(new NotUnknownCitizenshipStatusValidationRule("e").Validate(CitizenshipEnum.UsCitizen).IsValid);
            Assert.False(new NotUnknownTpsStatusValidationRule("e").Validate(TpsExtensionStatusEnum.Unknown).IsValid);
            Assert.True(new MrivListADocTitleValidationRule("e").Validate(I9ListADocTitleEnum.Mriv).IsValid);
            Assert.False(new MrivListADocTitleValidationRule("e").Validate(I9ListADocTitleEnum.UsPassport).IsValid);
            // The accepted-values rule is generic, so it works on enum values as well as strings.
            var accepted = new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("e",
                new List<HasExpirationDateEnum> { HasExpirationDateEnum.Yes });
            Assert.True(accepted.Validate(HasExpirationDateEnum.Yes).IsValid);
            Assert.False(accepted.Validate(HasExpirationDateEnum.No).IsValid);
        }

        [Fact]
        public void ValidatableObjectRunsEveryRuleAndTracksValidationState()
        {
            // The field holds two rules, so one value can fail either or both of them.
            var field = new ValidatableObject<string>
            {
                Validations = new ValidationRulesCollection<string>(new NotEmptyValidationRule("empty"), new MinLengthValidationRule(3, "short"))
            };
            var changes = 0;
            field.ValueChanged += (s, e) => changes++;

            // Before any Validate call the field reports itself valid and still flags
            // NeedsValidation.
            Assert.True(field.IsValid);
            Assert.True(field.NeedsValidation);

            // "ab" passes NotEmpty but fails MinLength3, so Errors holds only "short" and
            // ErrorMessage shows that entry.
            field.Value = "ab";
            Assert.False(field.Validate());
            Assert.Equal(new[] { "short" }, field.Errors);
            Assert.Equal("short", field.ErrorMessage);
            Assert.False(field.NeedsValidation);

            field.Value = "abc";
            // Each of the two assignments so far raised ValueChanged once. Assigning a value also
            // sets NeedsValidation back to true.
            Assert.Equal(2, changes);
            Assert.True(field.NeedsValidation);
            Assert.True(field.Validate());
            Assert.Empty(field.Errors);
            Assert.Null(field.ErrorMessage);

            // "" fails NotEmpty, while MinLength3 lets empty input pass.
            field.Value = "";
            field.Validate();
            // Called with true, the clear leaves the field valid with no errors and
            // NeedsValidation set.
            field.ClearValidationErrors(true);
            Assert.True(field.IsValid);
            Assert.Empty(field.Errors);
            Assert.True(field.NeedsValidation);
        }

        [Fact]
        public void RequiredValueFailsWhenEmptyEvenWithoutRules()
        {
            // IsRequired alone gives one error for a null Value, even with no Validations set.
            var date = new ValidatableObject<DateTime?> { IsRequired = true };
            Assert.False(date.Validate());
            Assert.Single(date.Errors);

            date.IsRequired = false;
            Assert.True(date.Validate());

            date.Value = DateTime.Today;
            // ClearErrorsAndReset also puts Value back to null, not only the errors.
            date.ClearErrorsAndReset();
            Assert.Null(date.Value);
            Assert.True(date.IsValid);
        }
    }
}
