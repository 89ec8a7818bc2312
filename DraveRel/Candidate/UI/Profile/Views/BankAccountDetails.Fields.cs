/*
 * Declares, as fields of the partial page class, the named controls of the bank account details
 * page: a top bar, a scrolling form of labelled entries and pickers, an error area and a save
 * button. None of the fields gets a value here, so each stays null until it is assigned, and code
 * that reads one earlier meets null.
 */
using DraveRel.Core.CustomControls;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.Views
{
	/// <summary>
	/// The named elements of the page, which BankAccountDetails.Layout.cs builds in code in place
	/// of the XAML (its generated fields).
	/// </summary>
	public partial class BankAccountDetails
	{
		Grid parentGrid;
		GradientView backgroundNavigation;
		Grid can_profile_bankAccnt_TopNavigationGrid;
		LSImage cand_profile_bankAccountDetails_closebtnImg;
		AndroidButton cand_profile_bankAccountDetails_closebtn;
		CustomLabelBold cand_profile_bankAccountDetails_headingLabel;
		CustomScrollView can_profile_bankAccountDetails_scroll;
		/// <summary>
		/// Shown while the page waits on the server.
		/// </summary>
		ActivityIndicator cand_profile_bankAccountDetails_activityInd;
		/// <summary>
		/// Each text field is a triple of caption label, borderless entry and BoxView; the owner
		/// and social security number fields repeat it.
		/// </summary>
		CustomLabel cand_profile_bankAccountDetails_ibanNumber;
		MyEntryNoBorder cand_profile_bankAccountDetails_ibanNumberEntry;
		BoxView cand_profile_bankAccountDetails_ibanNumberBoxView;
		CustomLabel cand_profile_bankAccountDetails_bankAccountOwner;
		MyEntryNoBorder cand_profile_bankAccountDetails_BankAccountOwnerEntry;
		BoxView cand_profile_bankAccountDetails_bankAccountOwnerBoxView;
		CustomLabel cand_profile_bankAccountDetails_socialSecurityNumber;
		MyEntryNoBorder cand_profile_bankAccountDetails_SocialSecurityNumberEntry;
		BoxView cand_profile_bankAccountDetails_socialSecurityNumberBoxView;
		/// <summary>
		/// Each choice field sits in its own Grid with a caption, a MyPicker, a second label, a
		/// button and a BoxView; nationality and permit keep the same five parts.
		/// </summary>
		Grid can_civilstatusgrid;
		CustomLabel cand_profile_bankAccountDetails_civilStatus;
		MyPicker cand_profile_bankAccountDetails_civilStatusPicker;
		CustomLabel civilstatus_lbl;
		AndroidButton cand_profile_bankAccountDetails_civilStatus_dropdownImage;
		BoxView cand_profile_bankAccountDetails_civilStatusBoxView;
		Grid can_nationalitygrid;
		CustomLabel cand_profile_bankAccountDetails_nationality;
		MyPicker cand_profile_bankAccountDetails_nationalityPicker;
		CustomLabel nationality_lbl;
		AndroidButton cand_profile_bankAccountDetails_nationality_dropDownImage;
		BoxView cand_profile_bankAccountDetails_nationalityBoxView;
		Grid can_permitgrid;
		CustomLabel cand_profile_bankAccountDetails_permitgrid;
		MyPicker cand_profile_bankAccountDetails_permitgridPicker;
		CustomLabel permit_lbl;
		AndroidButton cand_profile_bankAccountDetails_permitgrid_dropDownImage;
		BoxView cand_profile_bankAccountDetails_permitgridBoxView;
		/// <summary>
		/// The expiry group keeps that shape but holds a MyDatePicker in place of a MyPicker, so
		/// its value is a date, not a list entry.
		/// </summary>
		Grid can_expirygrid;
		CustomLabel cand_profile_bankAccountDetails_expirygrid;
		MyDatePicker cand_profile_bankAccountDetails_expirygridPicker;
		CustomLabel expiry_lbl;
		AndroidButton cand_profile_bankAccountDetails_expirygrid_dropDownImage;
		BoxView cand_profile_bankAccountDetails_expirygridBoxView;
		/// <summary>
		/// Two separate labels make up the error area above the save button.
		/// </summary>
		CustomLabel cand_profile_bankaccount_errorLabel;
		CustomLabel cand_profile_bankaccount_errorMsg;
		AndroidButton cand_profile_bankAccountDetails_savebtn;
	}
}
