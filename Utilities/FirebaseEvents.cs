/*
 * Holds event name strings for Firebase Analytics logging, covering app start, sign-up, job
 * offers, registration, login and actions on matched candidates. All values use lowercase letters
 * and underscores and stay within Firebase's 40-character limit for event names.
 */
namespace DraveRel.Utilities
{
    public static class FirebaseEvents
    {
        /// <summary>
        /// app_open, sign_up and add_payment_info match event names that Firebase Analytics
        /// predefines, and the rest are custom.
        /// </summary>
        public const string APP_OPEN = "app_open";
        public const string SIGNUP = "sign_up";
        public const string ADD_PAYMENT_INFO = "add_payment_info";
        public const string VIEW_JOB_OFFER = "view_job_offer";
        public const string APPLY_TO_JOB = "apply_to_job";
        public const string DECLINE_TO_JOB = "decline_to_job";
        public const string APPLY_TOP_JOB = "apply_top_job";
        public const string DECLINE_TOP_JOB = "decline_top_job";
        public const string ACCEPT_JOB = "accept_job";
        public const string REGISTER_NOTIFICATION = "register_notification";
        public const string REGISTRATION_SIGNUP = "registration_signup";
        public const string REGISTRATION_CONTACT_US = "registration_contact_us";
        public const string LOGIN_NORMAL = "login_normal";
        public const string ADD_TO_FAVOURITES = "add_to_favourites";
        public const string HIRE_CANDIDATE = "hire_candidate";
        public const string REJECT_CANDIDATE = "reject_candidate";
        public const string PREVIEW_MATCHED_CANDIDATES = "preview_matched_candidates";
        /// <summary>
        /// The last four values share the _matched_candidates suffix, so they differ from the
        /// constant names; for example, LIKE_CANDIDATE is like_matched_candidates.
        /// </summary>
        public const string LIKE_CANDIDATE = "like_matched_candidates";
        public const string PREHIRE_CANDIDATE = "prehire_matched_candidates";
        public const string DISMISS_CANDIDATE = "dismiss_matched_candidates";
    }
}
