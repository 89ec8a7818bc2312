/*
 * Gathers string constants: image file names for role, location and order list items, and email
 * type keys.
 */
using Xamarin.Forms;


namespace DraveRel.Utilities
{
    public static class DefaultImages
    {
        public const string CandidateSelectedRoleImage = "role_selected_default.png"; 
        public const string CandidateUnSelectedRoleImage = "role_unselected_default_unfilled.png";
        /// <summary>
        /// This is the same file as CandidateUnSelectedRoleImage, so unselected and unfilled
        /// candidate roles look alike.
        /// </summary>
        public const string CandidateUnfilledRoleImage = "role_unselected_default_unfilled.png";

        /// <summary>
        /// Client images differ from candidate ones: unfilled uses role_unselected_default.png,
        /// while selected and unselected add the _add suffix.
        /// </summary>
        public const string ClientUnfilledRoleImage = "role_unselected_default.png";
        public const string ClientSelectedRoleImage = "role_selected_default_add.png";
        public const string ClientUnSelectedRoleImage = "role_unselected_default_add.png";

        //Setup list item image for location pin 
        public const string CandidateLocationPinImage = "LocationGray.png";
        public const string CandidateOpenOrder = "OpenOrder.png";

        public const string MidNightShiftImage = "moon.png";

    }
    /// <summary>
    /// Values differ from the constant names in wording and casing; for example, I9HaveAnIssue maps
    /// to i9verificationissue.
    /// </summary>
    public static class EmailType
    {
        public const string ContractHaveAnIssue = "CandidateContractIssuewithEmployee";
        public const string AssignmentHaveAnIssue = "CandidateIssueToAttendAssignment";
        public const string CandidateOnBoardingIssue = "CandidateIssuewithOnboarding";
        public const string DoNotHaveDirectDeppositIssue = "DoNotHaveDirectDeppositIssue";
        public const string I9HaveAnIssue = "i9verificationissue";
    }

}   
