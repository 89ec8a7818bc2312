/*
 * Decides whether the name given for an authorized representative is acceptable next to the
 * worker's own name. A single static method trims all four inputs and then runs a sequence of
 * rejection checks. It returns false at the first check that fires and true only when none of them
 * do.
 */
using System;
using System.Text.RegularExpressions;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class AuthorizedRepValidator
    {
        /// <summary>
        /// Inputs are compared after trimming. A null input stays null and is rejected by the first
        /// check, so the later calls on these strings never see null.
        /// </summary>
        public static bool IsAuthorizedRepNameValid(string firstName, string lastName, string authRepFirstName, string authRepLastName)
        {
            firstName = firstName?.Trim();
            lastName = lastName?.Trim();
            authRepFirstName = authRepFirstName?.Trim();
            authRepLastName = authRepLastName?.Trim();
            
            if (string.IsNullOrWhiteSpace(firstName) || string.IsNullOrWhiteSpace(lastName) || string.IsNullOrWhiteSpace(authRepFirstName) ||
                string.IsNullOrWhiteSpace(authRepLastName))
            {
                return false;
            }

            // A representative whose first and last names are the same text, ignoring case, such
            // as "Ann" and "ann", is rejected.
            if (authRepFirstName.Equals(authRepLastName, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // The lowercased representative first name is compared with the lowercased worker
            // names. For worker "Ann Lee", a first name of "Ann Lee", "annlee", "lee ann" or
            // "LeeAnn" is rejected.
            if (authRepFirstName.ToLower().Equals($"{firstName.ToLower()} {lastName.ToLower()}"))
            {
                return false;
            }

            if (authRepFirstName.ToLower().Equals($"{firstName.ToLower()}{lastName.ToLower()}"))
            {
                return false;
            }
            
            if (authRepFirstName.ToLower().Equals($"{lastName.ToLower()} {firstName.ToLower()}"))
            {
                return false;
            }
            
            if (authRepFirstName.ToLower().Equals($"{lastName.ToLower()}{firstName.ToLower()}"))
            {
                return false;
            }

            // This Equals is ordinal and case-sensitive, and only the worker's doubled name is
            // lowercased. For worker first name "Ann", a representative last name of "annann" is
            // rejected here, while "AnnAnn" is left to the match counts below.
            if (authRepLastName.Equals($"{firstName.ToLower()}{firstName.ToLower()}"))
            {
                return false;
            }
            
            if (authRepLastName.Equals($"{lastName.ToLower()}{lastName.ToLower()}"))
            {
                return false;
            }
            
            if (authRepLastName.Equals($"{firstName.ToLower()}{firstName.ToLower()}"))
            {
                return false;
            }
            
            if (authRepLastName.Equals($"{lastName.ToLower()}{lastName.ToLower()}"))
            {
                return false;
            }

            // The worker's escaped lowercased name is the regex pattern and the representative
            // name is the text searched. Two or more hits reject the name, so worker "Ann" with a
            // representative first name of "annabelle-ann" counts 2 and is rejected.
            if (Regex.Matches(authRepFirstName.ToLower(), Regex.Escape(firstName.ToLower())).Count >= 2)
            {
                return false;
            }

            // The same count of two or more hits applies to the representative last name here and,
            // below, to the worker last name in either representative field.
            if (Regex.Matches(authRepLastName.ToLower(), Regex.Escape(firstName.ToLower())).Count >= 2)
            {
                return false;
            }

            if (Regex.Matches(authRepFirstName.ToLower(), Regex.Escape(lastName.ToLower())).Count >= 2)
            {
                return false;
            }

            if (Regex.Matches(authRepLastName.ToLower(), Regex.Escape(lastName.ToLower())).Count >= 2)
            {
                return false;
            }

            // Length is checked after trimming, so " A " becomes "A", counts as one character and
            // is rejected.
            if (authRepFirstName.Length == 1 || authRepLastName.Length == 1)
            {
                return false;
            }
            
            // Either field alone equal to "na" or "none", ignoring case, rejects the name.
            if (authRepFirstName.Equals("na", StringComparison.InvariantCultureIgnoreCase) ||
                authRepLastName.Equals("na", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            
            if (authRepFirstName.Equals("none", StringComparison.InvariantCultureIgnoreCase) ||
                authRepLastName.Equals("none", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            
            // Here both fields must match for rejection; one field alone passes this check.
            if (authRepFirstName.Equals("evvatra", StringComparison.InvariantCultureIgnoreCase) &&
                authRepLastName.Equals("evvatra", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // The roles are reversed from the checks above: the escaped representative name is the
            // text searched and the literal is the pattern. A first name of "Evvatraevvatra"
            // therefore counts 2 and is rejected.
            if (Regex.Matches(Regex.Escape(authRepFirstName.ToLower()), "evvatra").Count >= 2)
            {
                return false;
            }
            
            if (Regex.Matches(Regex.Escape(authRepLastName.ToLower()), "evvatra").Count >= 2)
            {
                return false;
            }
            
            var authorizedRepName = authRepFirstName + " " + authRepLastName;
            // Catches a representative whose full name is the worker's name in either order,
            // ignoring case. For worker "Ann Lee", representative "Lee" "Ann" builds "Lee Ann" and
            // matches the reversed form.
            if ((firstName + " " + lastName).Equals(authorizedRepName, StringComparison.InvariantCultureIgnoreCase) ||
                (lastName + " " + firstName).Equals(authorizedRepName, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            
            return true;
        }
    }
}
