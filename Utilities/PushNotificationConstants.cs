/*
 * Groups the string and integer constants for push notifications and deep links: notification type
 * names, link query keys, two sets of page names and numeric notification ids. Some string values
 * repeat within a class or across classes, so those constants cannot be told apart by value alone.
 * DeepLinkPage also holds one mutable static flag, shared by all code in the process.
 */
namespace DraveRel.Utilities
{
	/// <summary>
	/// PushNotificationType
	/// </summary>
	public class PushNotificationType
	{
		/// <summary>
		/// Type names come in two styles: PascalCase event names and lowercase page names that
		/// start with my.
		/// </summary>
		public const string NEW_JOB_OFFERS = "NewJobOffers";
		public const string SHIFT_STARTHOURS = "ShiftStartHours";
		public const string SHIFT_END = "ShiftEnd";
		public const string NEW_CHAT_MESSAGE = "ChatUnreadMessage";
		public const string IT_ADMIN_ALERT = "ITAdminAlert";
		/// <summary>
		/// CHAT has the same value as NEW_CHAT_MESSAGE, so a switch on the type cannot use both as
		/// case labels, and either constant matches the same text.
		/// </summary>
		public const string CHAT = "ChatUnreadMessage";
		public const string DEFAULT = "Default";
		public const string CANDIDATE_VERIFIED = "CandidateVerified";
		public const string JOB_OFFERS_CANDIDATELIKE = "CandidateLike";
		public const string BREAK_REMINDER = "TakeBreakReminder";
		public const string RESERVED_OFFER_CHANGED_TO_GUARANTEED = "ReserveOffers";
		public const string BOOKGIG_ITADMIN = "AdminBookCandidate";
		public const string CANDIDATE_PROFILE = "myprofile";
		public const string CANDIDATE_SHIFT = "myshift";
		public const string CANDIDATE_PAYMENT_DETAILS = "mypaymentdetails";
		public const string CANDIDATE_EARNINGS = "myearnings";
		public const string CANDIDATE_ADDRESS = "myaddressprofile";
		public const string CANDIDATE_CHAT = "mychat";
		public const string INTERVIEW_PASSED = "InterviewPassed";
		public const string INTERVIEW_FAILED = "InterviewFailed";
		public const string INTERVIEW_QUESTIONNAIRE = "InterviewPending";
	}

	/// <summary>
	/// DeepLinkKeys
	/// </summary>
	public class DeepLinkKeys
	{
		/// <summary>
		/// Query keys read from a deep link. Most are lowercase but several are camelCase, so any
		/// case-sensitive lookup must use them exactly as written.
		/// </summary>
		public const string ACTION = "action";
		public const string EMAILID = "emailid";
		public const string PAGEID = "pageid";
		public const string TOKEN = "token";
		public const string ID = "id";
        public const string CLIENTNAME = "clientName";
        public const string CANDIDATETYPE = "candidateType";
        public const string COUNTRYCODE = "countryCode";
        public const string TIMESHEETID = "timesheetid";
        public const string CANDIDATEID = "candidateid";
        public const string SHIFTDATE = "shiftdate";
        public const string CANDIDATENAME = "candidateName";
		public const string JOBORDERID = "joborderid";
		public const string GROUPID = "groupid";
	}

	/// <summary>
	/// DeepLinkPage
	/// </summary>
	public class DeepLinkPage
	{
		/// <summary>
		/// Page names for one set of deep links. CHAT, SETTINGS, DEFAULT and PROFILE share their
		/// text with DeepLinkPageClient, so a page value alone does not show which class it belongs
		/// to.
		/// </summary>
		public const string CHANGEPWD = "pwdreset";
		public const string JOB_OFFERS = "joboffers";
		public const string DEFAULT = "default";
		public const string PROFILE = "profile";
		public const string JOBS = "jobs";
		public const string SHIFTS = "shifts";
		public const string CHAT = "chats";
		public const string SETTINGS = "settings";
		/// <summary>
		/// These two use mixed case and underscores, unlike the other page names.
		/// </summary>
		public const string UPDATED_ERROR = "Updated_Error";
		public const string UPDATED_NO_ERROR = "Updated_No_Error";
		public const string FORGOTPWD = "forgotpassword";
		public const string WELCOME = "welcome";
		public const string JOBS_PENDING = "jobspending";
		/// <summary>
		/// The value shiftdeeplink does not echo the constant name, so search by value when tracing
		/// where it is used.
		/// </summary>
		public const string SHIFTS_YouTracker = "shiftdeeplink";
		public const string TOP_JOBS = "topjobs";
		public const string PAYSLIP = "payslip";
		public const string PAYMENT = "paymentdetails";
		public const string OTP = "otp";
		public const string CANDIDATE_ONBOARDING = "candidateonboarding";
		public const string DOCUMENT_EXPIRY = "docexpiry";
		public const string LINKTOCANDIDATE_JOBOFFERS = "linktocandidatejoboffers";
		public const string CANDIDATE_UNRESPONSIVE = "candidateunresponsive";
		public const string INTERVIEW = "interview";
		public const string JOBMATCHES = "jobmatches";
		public const string ONBOARDING = "onboarding";
		public const string I9ONBOARDING = "i9onboarding";
		/// <summary>
		/// The only mutable member here: a static flag, false at start, that any code can set and
		/// that stays set until code resets it.
		/// </summary>
		public static bool deepLinkClicked = false;
		public const string WORKER_WEBREGISTRATION = "workerwebregistration";
		public const string CANDIDATE_REFERRAL = "candidatereferralactionname";
		public const string REWARDS = "reward";
		public const string REWARDSREFERRAL = "rewardreferral";
		public const string SUPPORT = "support";
	}

	/// <summary>
	/// Page names for a second set of deep links. FORGOTPWD here is forgotpasswordclient, distinct
	/// from DeepLinkPage.FORGOTPWD, while CHAT, SETTINGS and DEFAULT repeat its values.
	/// </summary>
	public class DeepLinkPageClient
	{
		public const string ASSIGNMENT_ROLES = "assignmentroles";
		public const string MY_ORDERS = "orders";
		/// <summary>
		/// COMPANY_PROFILE has the same text as DeepLinkPage.PROFILE.
		/// </summary>
		public const string COMPANY_PROFILE = "profile";
		public const string SHIFT_MONITOR = "shiftmonitor";
		public const string TIMESHEETS = "timesheets";
		public const string CHAT = "chats";
		public const string SETTINGS = "settings";
		public const string DEFAULT = "default";
		public const string FORGOTPWD = "forgotpasswordclient";
		public const string RESETPASSWORD = "resetpasswordclient";
		public const string CLIENTDIGITALONBOARDING = "clientdigitalonboarding";

	}

	/// <summary>
	/// PushNotificationID
	/// </summary>
	public class PushNotificationID
	{
		/// <summary>
		/// Ids run without gaps or repeats from 101 to 126, so a new id needs a number outside that
		/// range to stay unique.
		/// </summary>
		public const int NEW_JOB_OFFERS_ID = 101;   // new_Job_offers
		public const int CANDIDATE_CHECK_IN_ID = 102; // candidate_checkin
		public const int CANDIDATE_NOT_CHECK_IN_ID = 103; // candidate_NotCheckedIn
		public const int CANDIDATE_APPLIED_ID = 104; // candidate_onboarding_complete
		public const int SIGN_CONTRACT_ID = 105; // candidate_onboarding_period_shift_made
		public const int SHIFT_STARTHOURS_ID = 106; // Shift_startsin_hours
		public const int SHIFT_END_ID = 107; // Shift_end
		public const int APPROVE_TIMESHEETS_ID = 108; // Activity_log
		public const int NEW_CHAT_MESSAGE_ID = 109; // Chat
		public const int PROFILE_UPDATE_ID = 110; // candidate_onboarding_completeclosetohome
		public const int SHIFT_START_MINUTES_ID = 111; // shift_start_min
		/// <summary>
		/// IBAN_REMINDER_ID and IBAN_UPDATE_ID carry the same trailing note but have distinct
		/// numbers.
		/// </summary>
		public const int IBAN_REMINDER_ID = 112; // candidate_onboarding_completeIBAN
		public const int IBAN_UPDATE_ID = 113; // candidate_onboarding_completeIBAN
		public const int CANDIDATE_VERIFIED_ID = 114; // candidate_verified
		public const int AUTOHIRED_ID = 115; // candidate_autorehired
		public const int CANDIDATE_LIKE_ID = 116; // candidate_like
		public const int CANDIDATE_PRE_HIRE_ID = 117; // candidate_pre_hire
		public const int CANDIDATE_DOCUMENT_EXPIRY_ID = 118; // candidate_document_expiry
		public const int I9_STATUS_CLEARED_ID = 119;    // I-9 Job Ready
		public const int I9_SECTION1_COMPLETE_ID = 120; // Complete I-9 Section 1
		public const int BREAK_REMINDER_ID = 121; // take break reminder
		public const int RESERVED_OFFER_CHANGED_TO_GUARANTEED_ID = 122; // new from reserved to gauranteed
		public const int BOOKGIG_ITADMIN_ID = 123;  // BookGig
		public const int INTERVIEW_PASSED_ID = 124; // Interview Passed
		public const int INTERVIEW_FAILED_ID = 125; // Interview Failed
		public const int INTERVIEW_QUESTIONNAIRE_ID = 126;  // Interview Questionnaire
	}
}
