/*
 * Serves localized text for candidate-facing screens. Every property is a static, read-only
 * getter: it passes one fixed key string and the shared resourceCulture to
 * ResourceManager.GetString, then returns the result with no caching, formatting or fallback. Both
 * members are read again on every access, so a change to resourceCulture shows up on the very next
 * read. No property depends on another, so callers can read them in any order and as often as they
 * like. What text comes back for a key is decided entirely by the resource data, not by this code.
 */
namespace DraveRel.Localization {
    public partial class US_AppResources {

        /// <summary>
        /// The key literal in the body decides which entry is fetched, not the property name. The
        /// two are kept identical throughout. Renaming only the property leaves the lookup
        /// unchanged, while editing only the literal points the property at a different entry.
        /// </summary>
        public static string res_cand_interview_remaining_verification_label {
            get {
                // A fresh lookup runs on every read. A caller that stores the returned string
                // keeps the text for the culture in force at that moment, and sees a later culture
                // change only by reading the property again.
                return ResourceManager.GetString("res_cand_interview_remaining_verification_label", resourceCulture);
            }
        }

        /// <summary>
        /// Error and Failed are separate keys with separate entries. Nothing here links them, so
        /// the caller decides which one fits its situation by choosing the property.
        /// </summary>
        public static string res_cand_introvideoError {
            get {
                // There is no null check or default value. Whatever GetString returns for this
                // key, including null, reaches the caller unchanged, so any fallback text has to
                // be supplied by the caller.
                return ResourceManager.GetString("res_cand_introvideoError", resourceCulture);
            }
        }

        public static string res_cand_introvideoFailed {
            get {
                return ResourceManager.GetString("res_cand_introvideoFailed", resourceCulture);
            }
        }

        /// <summary>
        /// The getter reads the info key on its own. If the info text and the success or failure
        /// text are shown together, that takes two separate property reads and two lookups.
        /// </summary>
        public static string res_cand_introvideoInfo {
            get {
                return ResourceManager.GetString("res_cand_introvideoInfo", resourceCulture);
            }
        }

        /// <summary>
        /// This key spells introVideo with a capital V, while the three keys above use introvideo.
        /// Each literal is passed exactly as written, so both spellings must stay as they are to
        /// keep matching their entries.
        /// </summary>
        public static string res_cand_introVideoSuccess {
            get {
                return ResourceManager.GetString("res_cand_introVideoSuccess", resourceCulture);
            }
        }

        /// <summary>
        /// Nothing is checked here, and no job state is read. The getter only returns the stored
        /// message, so whether a job is invalid is decided wherever this text is shown.
        /// </summary>
        public static string res_cand_invalid_job {
            get {
                return ResourceManager.GetString("res_cand_invalid_job", resourceCulture);
            }
        }

        public static string res_cand_issues_tap_to_chat {
            get {
                return ResourceManager.GetString("res_cand_issues_tap_to_chat", resourceCulture);
            }
        }

        public static string res_cand_issues_tell_business {
            get {
                return ResourceManager.GetString("res_cand_issues_tell_business", resourceCulture);
            }
        }

        /// <summary>
        /// There is no argument and no state, so the same text comes back on every read for a given
        /// culture. Whether this is actually the first application has to be tracked outside this
        /// getter.
        /// </summary>
        public static string res_cand_job_apply_first_time {
            get {
                return ResourceManager.GetString("res_cand_job_apply_first_time", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns the stored text untouched. If that text carries placeholders, they
        /// come back unfilled, and the caller must substitute its values, for example with
        /// string.Format, after reading.
        /// </summary>
        public static string res_cand_job_match_awayFrom_home_interpolated {
            get {
                return ResourceManager.GetString("res_cand_job_match_awayFrom_home_interpolated", resourceCulture);
            }
        }

        /// <summary>
        /// This is a separate entry from the key above, not a variant derived from it. The two are
        /// independent lookups, and any placeholders in either one are filled by the caller, not
        /// here.
        /// </summary>
        public static string res_cand_job_match_awayFrom_home2_interpolated {
            get {
                return ResourceManager.GetString("res_cand_job_match_awayFrom_home2_interpolated", resourceCulture);
            }
        }

        /// <summary>
        /// Properties run in alphabetical order of their keys, ignoring case. That order has no
        /// effect on lookup, so a new property can go anywhere in the class without changing the
        /// others.
        /// </summary>
        public static string res_cand_job_matches_card_label_mandatory_leyend {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_mandatory_leyend", resourceCulture);
            }
        }

        /// <summary>
        /// The mandatory-shifts label and the mandatory-legend label above it are fetched
        /// separately. A card that shows both makes two GetString calls per render unless the
        /// caller keeps the strings.
        /// </summary>
        public static string res_cand_job_matches_card_label_mandatory_shifts {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_mandatory_shifts", resourceCulture);
            }
        }

        public static string res_cand_job_matches_card_label_schedule {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_schedule", resourceCulture);
            }
        }

        /// <summary>
        /// The _myshiftpage key is its own entry, not a suffix appended at runtime. The plain
        /// schedule label above and this one can differ freely in the resource data.
        /// </summary>
        public static string res_cand_job_matches_card_label_schedule_myshiftpage {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_schedule_myshiftpage", resourceCulture);
            }
        }

        /// <summary>
        /// The description keys ending in 1, 2 and All are three unrelated entries. No count or
        /// selection logic lives here, so the caller picks the property that matches how many
        /// shifts it is describing.
        /// </summary>
        public static string res_cand_job_matches_card_label_shifts_description1 {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_shifts_description1", resourceCulture);
            }
        }

        public static string res_cand_job_matches_card_label_shifts_description2 {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_shifts_description2", resourceCulture);
            }
        }

        /// <summary>
        /// This All variant is a fixed string. A caller that needs the number of shifts inside the
        /// text has to format it in, because a static property takes no arguments.
        /// </summary>
        public static string res_cand_job_matches_card_label_shifts_descriptionAll {
            get {
                return ResourceManager.GetString("res_cand_job_matches_card_label_shifts_descriptionAll", resourceCulture);
            }
        }

        /// <summary>
        /// The three no-jobs keys (add_roles, text, title) are each looked up independently. An
        /// empty-state screen that uses all three performs three lookups, one per read.
        /// </summary>
        public static string res_cand_job_matches_no_jobs_add_roles {
            get {
                return ResourceManager.GetString("res_cand_job_matches_no_jobs_add_roles", resourceCulture);
            }
        }

        public static string res_cand_job_matches_no_jobs_text {
            get {
                return ResourceManager.GetString("res_cand_job_matches_no_jobs_text", resourceCulture);
            }
        }

        public static string res_cand_job_matches_no_jobs_title {
            get {
                return ResourceManager.GetString("res_cand_job_matches_no_jobs_title", resourceCulture);
            }
        }

        /// <summary>
        /// The waitlist keys ending in 1 and 2 are separate entries. Their numbering means nothing
        /// to this code, so the display order is up to the caller.
        /// </summary>
        public static string res_cand_job_matches_waitlist_tile1 {
            get {
                return ResourceManager.GetString("res_cand_job_matches_waitlist_tile1", resourceCulture);
            }
        }

        public static string res_cand_job_matches_waitlist_tile2 {
            get {
                return ResourceManager.GetString("res_cand_job_matches_waitlist_tile2", resourceCulture);
            }
        }

        /// <summary>
        /// The two expire keys (with more jobs, without jobs) are chosen between by the caller. No
        /// job list or count is consulted here.
        /// </summary>
        public static string res_cand_jobcard_expireWithMoreJobs {
            get {
                return ResourceManager.GetString("res_cand_jobcard_expireWithMoreJobs", resourceCulture);
            }
        }

        public static string res_cand_jobcard_expireWithoutJobs {
            get {
                return ResourceManager.GetString("res_cand_jobcard_expireWithoutJobs", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal keeps its mixed casing, Acceptandsubmitlabel. Because the lookup uses
        /// the string exactly as given, changing its case could stop it from matching its entry.
        /// </summary>
        public static string res_cand_jobcontract_Acceptandsubmitlabel {
            get {
                return ResourceManager.GetString("res_cand_jobcontract_Acceptandsubmitlabel", resourceCulture);
            }
        }

        public static string res_cand_jobdetails_applied_shifts {
            get {
                return ResourceManager.GetString("res_cand_jobdetails_applied_shifts", resourceCulture);
            }
        }

        public static string res_cand_joblocation_heading {
            get {
                return ResourceManager.GetString("res_cand_joblocation_heading", resourceCulture);
            }
        }

        /// <summary>
        /// The seven on_reserve keys that start here each map to their own entry. Any dialog built
        /// from several of them makes one GetString call per property read, with nothing shared or
        /// batched between calls.
        /// </summary>
        public static string res_cand_jobmatches_activatemsg_cancel_on_reserve {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_cancel_on_reserve", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_OK_on_reserve {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_OK_on_reserve", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_on_reserve {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_on_reserve", resourceCulture);
            }
        }

        /// <summary>
        /// The button caption is stored apart from the message and header keys around it. Its
        /// wording can change without affecting the rest of the dialog's text.
        /// </summary>
        public static string res_cand_jobmatches_activatemsg_on_reserve_activateBtn_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_on_reserve_activateBtn_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_on_reserve_header {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_on_reserve_header", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_on_reserve_upload_cert {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_on_reserve_upload_cert", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_profile_activation_on_reserve {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_profile_activation_on_reserve", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_activatemsg_title_on_reserve {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_activatemsg_title_on_reserve", resourceCulture);
            }
        }

        /// <summary>
        /// The all-shifts-selected text is fixed. Any selection state or shift count it describes
        /// must be tracked and, if needed, formatted in by the caller.
        /// </summary>
        public static string res_cand_jobmatches_allShiftSelected_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_allShiftSelected_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_book_noShifts_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_book_noShifts_text", resourceCulture);
            }
        }

        /// <summary>
        /// The caps and non-caps keys for booking are two stored entries. This code does no
        /// upper-casing, so the caps variant returns whatever casing the resource data holds.
        /// </summary>
        public static string res_cand_jobmatches_bookgig_caps_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_bookgig_caps_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_bookgig_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_bookgig_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_close_home {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_close_home", resourceCulture);
            }
        }

        /// <summary>
        /// The three _myshift keys in this region, this one included, are distinct from their
        /// unsuffixed neighbours. Each returns its own stored text.
        /// </summary>
        public static string res_cand_jobmatches_confirm_popup_msg_myshift {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirm_popup_msg_myshift", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_confirmed_job_msg_description {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmed_job_msg_description", resourceCulture);
            }
        }

        /// <summary>
        /// The confirmed-job header, description, myshift and ok keys are independent entries.
        /// Together they can make up one message, but nothing here enforces that they are used
        /// together.
        /// </summary>
        public static string res_cand_jobmatches_confirmed_job_msg_header {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmed_job_msg_header", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_confirmed_job_msg_myshift {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmed_job_msg_myshift", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_confirmed_job_msg_ok {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmed_job_msg_ok", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_confirmjob_cancel {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmjob_cancel", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal keeps the casing Iwillbethere, and the lookup passes that exact string.
        /// Any rename has to leave the literal matching its resource entry character for character.
        /// </summary>
        public static string res_cand_jobmatches_confirmjob_Iwillbethere {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmjob_Iwillbethere", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_confirmjob_releasemyspot {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_confirmjob_releasemyspot", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns only the stored phrase. No amount is computed or appended, so any
        /// figure shown after it is supplied by the caller.
        /// </summary>
        public static string res_cand_jobmatches_earn_up_to {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_earn_up_to", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_GuaranteedJob_msg {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_GuaranteedJob_msg", resourceCulture);
            }
        }

        /// <summary>
        /// The guaranteed-job card texts numbered 1 to 3 are three separate keys. Their numbers
        /// only tell them apart, and the order they appear on screen is set wherever they are used.
        /// </summary>
        public static string res_cand_jobmatches_Empty_GuaranteedJob_msgCardText1_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_GuaranteedJob_msgCardText1_activatedCandidate", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_GuaranteedJob_msgCardText2_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_GuaranteedJob_msgCardText2_activatedCandidate", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_GuaranteedJob_msgCardText3_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_GuaranteedJob_msgCardText3_activatedCandidate", resourceCulture);
            }
        }

        /// <summary>
        /// This waitlist empty message has the same shape as the guaranteed message above, but
        /// reads a different key. Changing one entry's text does not affect the other.
        /// </summary>
        public static string res_cand_jobmatches_Empty_WaitlistJob_msg {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_WaitlistJob_msg", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_WaitlistJob_msgCardText1_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_WaitlistJob_msgCardText1_activatedCandidate", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_WaitlistJob_msgCardText2_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_WaitlistJob_msgCardText2_activatedCandidate", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_Empty_WaitlistJob_msgCardText3_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_Empty_WaitlistJob_msgCardText3_activatedCandidate", resourceCulture);
            }
        }

        /// <summary>
        /// The button text and heading keys for the empty card are shared by name by neither the
        /// guaranteed nor the waitlist variant. Each is a single entry read the same way as every
        /// other key.
        /// </summary>
        public static string res_cand_jobmatches_EmptyJob_msgCardButtonText_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_EmptyJob_msgCardButtonText_activatedCandidate", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_EmptyJob_msgCardHeading_activatedCandidate {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_EmptyJob_msgCardHeading_activatedCandidate", resourceCulture);
            }
        }

        /// <summary>
        /// The start and end labels are separate lookups (start appears further down). Neither one
        /// carries a time value, which comes from elsewhere.
        /// </summary>
        public static string res_cand_jobmatches_end {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_end", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_activateclient_btn_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_activateclient_btn_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_activateclient_img_content1 {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_activateclient_img_content1", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_activateclient_img_header {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_activateclient_img_header", resourceCulture);
            }
        }

        /// <summary>
        /// The compliance button and the two content keys are separate. The 1 and 2 suffixes are
        /// plain parts of the key strings and are not indexes computed at runtime.
        /// </summary>
        public static string res_cand_jobmatches_guaranteed_completeCompliance_btn_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_completeCompliance_btn_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_completeCompliance_content1 {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_completeCompliance_content1", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_completeCompliance_content2 {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_completeCompliance_content2", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_guaranteed_tab_headertext {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_guaranteed_tab_headertext", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns the label only. Whether a job counts as hot is not decided in this
        /// class.
        /// </summary>
        public static string res_cand_jobmatches_hot_job {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_hot_job", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_jobdescription_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_jobdescription_text", resourceCulture);
            }
        }

        /// <summary>
        /// The more-shifts text is fixed per culture. If it needs a count, the caller must insert
        /// it after reading, because the getter takes no parameters.
        /// </summary>
        public static string res_cand_jobmatches_more_shift_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_more_shift_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_partialShiftDescription_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_partialShiftDescription_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_partialShiftSelection_Done_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_partialShiftSelection_Done_txt", resourceCulture);
            }
        }

        /// <summary>
        /// The pass keys that start here (cancel, reason description, header, placeholder, submit,
        /// success texts) are each an independent lookup. A form that reads them all calls
        /// GetString once per key.
        /// </summary>
        public static string res_cand_jobmatches_pass_cancel_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_cancel_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_reason_description_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_reason_description_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_reason_header_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_reason_header_text", resourceCulture);
            }
        }

        /// <summary>
        /// The placeholder text comes back like any other entry. How it is applied to an input
        /// field is left entirely to the caller.
        /// </summary>
        public static string res_cand_jobmatches_pass_reason_placeholder_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_reason_placeholder_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_submit_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_submit_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_success_msg_description {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_success_msg_description", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_success_msg_gotit {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_success_msg_gotit", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_success_msg_header {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_success_msg_header", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_pass_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_pass_text", resourceCulture);
            }
        }

        /// <summary>
        /// The pay-raise and per-hour keys return labels only. Any rate or amount displayed beside
        /// them is formatted by the caller.
        /// </summary>
        public static string res_cand_jobmatches_payraise {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_payraise", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_perhour {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_perhour", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_release_btn_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_release_btn_text", resourceCulture);
            }
        }

        /// <summary>
        /// The release confirmation cancel, header, message and ok keys are separate entries. A
        /// confirmation dialog pulls each one with its own property read.
        /// </summary>
        public static string res_cand_jobmatches_release_job_confirm_cancel_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_release_job_confirm_cancel_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_release_job_confirm_header_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_release_job_confirm_header_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_release_job_confirm_message_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_release_job_confirm_message_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_release_job_confirm_ok_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_release_job_confirm_ok_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_reminder_complete_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_reminder_complete_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_reminder_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_reminder_text", resourceCulture);
            }
        }

        /// <summary>
        /// As with the booking pair above, caps and plain reserve texts are two stored strings. No
        /// case conversion happens in this getter.
        /// </summary>
        public static string res_cand_jobmatches_reserve_btn_caps_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_reserve_btn_caps_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_reserve_btn_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_reserve_btn_text", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns text only. Any limit the message mentions is not checked or enforced
        /// by this code.
        /// </summary>
        public static string res_cand_jobmatches_reserve_upto_three_msg {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_reserve_upto_three_msg", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_selectAllShifts_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_selectAllShifts_txt", resourceCulture);
            }
        }

        /// <summary>
        /// The _btn_txt and plain shift-count keys are different entries. Neither accepts a count,
        /// so a caller showing a number must format it into the returned string.
        /// </summary>
        public static string res_cand_jobmatches_selected_shiftcount_btn_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_selected_shiftcount_btn_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_selected_shiftcount_txt {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_selected_shiftcount_txt", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_shifts {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_shifts", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_start {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_start", resourceCulture);
            }
        }

        /// <summary>
        /// The starts-today text is returned without any date check. Deciding when it applies rests
        /// with the caller.
        /// </summary>
        public static string res_cand_jobmatches_starts_today {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_starts_today", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_upload_you_certs {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_upload_you_certs", resourceCulture);
            }
        }

        /// <summary>
        /// The _status key is its own entry, separate from the upload-certs key just above. The two
        /// can be worded independently.
        /// </summary>
        public static string res_cand_jobmatches_upload_you_certs_status {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_upload_you_certs_status", resourceCulture);
            }
        }

        /// <summary>
        /// The waitlist reserve confirmation header, message and ok keys mirror the release set
        /// above, but point at different entries. Editing one set leaves the other untouched.
        /// </summary>
        public static string res_cand_jobmatches_waitlist_reserve_job_confirm_header_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_reserve_job_confirm_header_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_waitlist_reserve_job_confirm_message_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_reserve_job_confirm_message_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_waitlist_reserve_job_confirm_ok_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_reserve_job_confirm_ok_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_waitlist_reserve_tip_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_reserve_tip_text", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_waitlist_reserveditems_header_text {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text", resourceCulture);
            }
        }

        /// <summary>
        /// The waitlist and guaranteed tab header keys are distinct. Each tab label is fetched
        /// through its own property.
        /// </summary>
        public static string res_cand_jobmatches_waitlist_tab_headertext {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_waitlist_tab_headertext", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_you_certs {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_you_certs", resourceCulture);
            }
        }

        public static string res_cand_jobmatches_you_got_liked {
            get {
                return ResourceManager.GetString("res_cand_jobmatches_you_got_liked", resourceCulture);
            }
        }

        /// <summary>
        /// Neighbouring keys mix jobOffer and joboffer. Each literal is passed exactly as written,
        /// so its casing has to keep matching the resource entry it names.
        /// </summary>
        public static string res_cand_jobOffer_AdditionalInfo {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_AdditionalInfo", resourceCulture);
            }
        }

        public static string res_cand_jobOffer_CompanyDescription {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_CompanyDescription", resourceCulture);
            }
        }

        /// <summary>
        /// The compliance-form label keys starting here (license, middle, ssn, national, consumer
        /// report, subheading) each return a stored label. No field values or validation are
        /// involved.
        /// </summary>
        public static string res_cand_joboffer_complianceform_compliance_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_compliance_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_compliance_license_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_compliance_license_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_compliance_middle_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_compliance_middle_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_compliance_ssn_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_compliance_ssn_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_consumerreport_info_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_consumerreport_info_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_consumerreport_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_consumerreport_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_national_compliance_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_national_compliance_label", resourceCulture);
            }
        }

        public static string res_cand_joboffer_complianceform_subheading_label {
            get {
                return ResourceManager.GetString("res_cand_joboffer_complianceform_subheading_label", resourceCulture);
            }
        }

        /// <summary>
        /// The decline and withdraw heading and subheading keys form four separate entries. Which
        /// pair appears depends on the caller, not on anything here.
        /// </summary>
        public static string res_cand_joboffer_declineApplication_headinglabel {
            get {
                return ResourceManager.GetString("res_cand_joboffer_declineApplication_headinglabel", resourceCulture);
            }
        }

        public static string res_cand_joboffer_declineApplication_subheadinglabel {
            get {
                return ResourceManager.GetString("res_cand_joboffer_declineApplication_subheadinglabel", resourceCulture);
            }
        }

        public static string res_cand_jobOffer_DetailedInfoForUniformRequirements {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_DetailedInfoForUniformRequirements", resourceCulture);
            }
        }

        /// <summary>
        /// The noJob key and the two near_you keys are independent. A caller showing a heading with
        /// content reads both properties.
        /// </summary>
        public static string res_cand_jobOffer_noJob {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_noJob", resourceCulture);
            }
        }

        public static string res_cand_jobOffer_noJob_near_you {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_noJob_near_you", resourceCulture);
            }
        }

        public static string res_cand_jobOffer_noJob_near_you_Content {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_noJob_near_you_Content", resourceCulture);
            }
        }

        /// <summary>
        /// The offer extension info and text keys are two entries. Neither computes or carries the
        /// extension itself.
        /// </summary>
        public static string res_cand_jobOffer_offerExtension_Info {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_offerExtension_Info", resourceCulture);
            }
        }

        public static string res_cand_jobOffer_offerExtensionText {
            get {
                return ResourceManager.GetString("res_cand_jobOffer_offerExtensionText", resourceCulture);
            }
        }

        public static string res_cand_joboffer_profileshowntoemployer {
            get {
                return ResourceManager.GetString("res_cand_joboffer_profileshowntoemployer", resourceCulture);
            }
        }

        public static string res_cand_joboffer_thankspatience {
            get {
                return ResourceManager.GetString("res_cand_joboffer_thankspatience", resourceCulture);
            }
        }

        public static string res_cand_joboffer_withdrawApplication_headinglabel {
            get {
                return ResourceManager.GetString("res_cand_joboffer_withdrawApplication_headinglabel", resourceCulture);
            }
        }

        public static string res_cand_joboffer_withdrawApplication_subheadinglabel {
            get {
                return ResourceManager.GetString("res_cand_joboffer_withdrawApplication_subheadinglabel", resourceCulture);
            }
        }

        /// <summary>
        /// jobOffer1 and joboffer2 differ in casing as well as in their number suffix. Both
        /// literals must stay exactly as written for their lookups to match.
        /// </summary>
        public static string res_cand_jobOffer1 {
            get {
                return ResourceManager.GetString("res_cand_jobOffer1", resourceCulture);
            }
        }

        public static string res_cand_joboffer2 {
            get {
                return ResourceManager.GetString("res_cand_joboffer2", resourceCulture);
            }
        }

        public static string res_cand_joboffers {
            get {
                return ResourceManager.GetString("res_cand_joboffers", resourceCulture);
            }
        }

        /// <summary>
        /// The literal jobtmatches is the key as stored. Changing it here without changing the
        /// resource entry would make the lookup miss.
        /// </summary>
        public static string res_cand_jobtmatches_flexible_shift_txt {
            get {
                return ResourceManager.GetString("res_cand_jobtmatches_flexible_shift_txt", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_break_text {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_break_text", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_cancelshift_alert_txt {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_cancelshift_alert_txt", resourceCulture);
            }
        }

        /// <summary>
        /// The equality and plain check-in/check-out validation keys are messages only. No times
        /// are compared in this getter.
        /// </summary>
        public static string res_cand_jobtracker_checkincheckoutequalityvalidation {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_checkincheckoutequalityvalidation", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_checkincheckoutvalidation {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_checkincheckoutvalidation", resourceCulture);
            }
        }

        /// <summary>
        /// The 24 appears only inside the key string. No time window is computed here, so any
        /// timing rule sits with the caller.
        /// </summary>
        public static string res_cand_jobtracker_confirm_before_24_hours {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_confirm_before_24_hours", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_didtgetpaid_txt {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_didtgetpaid_txt", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_getdirection {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_getdirection", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_getpaid {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_getpaid", resourceCulture);
            }
        }

        /// <summary>
        /// The hours label is returned alone. The number of hours shown with it is formatted by the
        /// caller.
        /// </summary>
        public static string res_cand_jobtracker_hours_txt {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_hours_txt", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_locationunavailable_text {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_locationunavailable_text", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_payment_processing_text {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_payment_processing_text", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_rsvp {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_rsvp", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_shift_cancel_text {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_shift_cancel_text", resourceCulture);
            }
        }

        /// <summary>
        /// The shift-cancel heading, reason heading and cancel text are separate lookups, read the
        /// same way as the cancel-shift alert above.
        /// </summary>
        public static string res_cand_jobtracker_shiftCancel_reasonHeading {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_shiftCancel_reasonHeading", resourceCulture);
            }
        }

        public static string res_cand_jobtracker_shiftCancel_subheading {
            get {
                return ResourceManager.GetString("res_cand_jobtracker_shiftCancel_subheading", resourceCulture);
            }
        }

        public static string res_cand_Lastname {
            get {
                return ResourceManager.GetString("res_cand_Lastname", resourceCulture);
            }
        }

        /// <summary>
        /// The leave-plan keys name durations, but the getters only return text. No period is
        /// calculated or stored here.
        /// </summary>
        public static string res_cand_leaveplan_goOnline {
            get {
                return ResourceManager.GetString("res_cand_leaveplan_goOnline", resourceCulture);
            }
        }

        public static string res_cand_leaveplan_onemonth {
            get {
                return ResourceManager.GetString("res_cand_leaveplan_onemonth", resourceCulture);
            }
        }

        public static string res_cand_leaveplan_oneweek {
            get {
                return ResourceManager.GetString("res_cand_leaveplan_oneweek", resourceCulture);
            }
        }

        public static string res_cand_leaveplan_twomonths {
            get {
                return ResourceManager.GetString("res_cand_leaveplan_twomonths", resourceCulture);
            }
        }

        /// <summary>
        /// This label is a fixed string. Whether it applies to a given value is decided wherever it
        /// is displayed.
        /// </summary>
        public static string res_cand_lessthanayear {
            get {
                return ResourceManager.GetString("res_cand_lessthanayear", resourceCulture);
            }
        }

        public static string res_cand_license {
            get {
                return ResourceManager.GetString("res_cand_license", resourceCulture);
            }
        }

        /// <summary>
        /// The loading message is read like every other key. Reading it at each display picks up
        /// the current resourceCulture.
        /// </summary>
        public static string res_cand_load_loading_message {
            get {
                return ResourceManager.GetString("res_cand_load_loading_message", resourceCulture);
            }
        }

        /// <summary>
        /// Two parallel sets of location-disabled info keys exist, one with _4_ in the key and one
        /// without. Each key is a distinct entry, and choosing between the sets is left to callers.
        /// </summary>
        public static string res_cand_location_service_4_location_disabled_info1 {
            get {
                return ResourceManager.GetString("res_cand_location_service_4_location_disabled_info1", resourceCulture);
            }
        }

        public static string res_cand_location_service_4_location_disabled_info2 {
            get {
                return ResourceManager.GetString("res_cand_location_service_4_location_disabled_info2", resourceCulture);
            }
        }

        public static string res_cand_location_service_4_location_disabled_info3 {
            get {
                return ResourceManager.GetString("res_cand_location_service_4_location_disabled_info3", resourceCulture);
            }
        }

        /// <summary>
        /// The allow-while-using and enable-location keys return prompt text only. No location
        /// permission is requested or checked here.
        /// </summary>
        public static string res_cand_location_service_allow_while_using {
            get {
                return ResourceManager.GetString("res_cand_location_service_allow_while_using", resourceCulture);
            }
        }

        public static string res_cand_location_service_enable_location {
            get {
                return ResourceManager.GetString("res_cand_location_service_enable_location", resourceCulture);
            }
        }

        public static string res_cand_location_service_let_adia_know {
            get {
                return ResourceManager.GetString("res_cand_location_service_let_adia_know", resourceCulture);
            }
        }

        /// <summary>
        /// These info keys numbered 1 and 2 are separate from the _4_ set above. Editing one set's
        /// resource text does not change the other.
        /// </summary>
        public static string res_cand_location_service_location_disabled_info1 {
            get {
                return ResourceManager.GetString("res_cand_location_service_location_disabled_info1", resourceCulture);
            }
        }

        /// <summary>
        /// This is the last getter. Like all the others, it hands back whatever GetString returns
        /// for its key under resourceCulture, with nothing added or checked.
        /// </summary>
        public static string res_cand_location_service_location_disabled_info2 {
            get {
                return ResourceManager.GetString("res_cand_location_service_location_disabled_info2", resourceCulture);
            }
        }
    }
}
