namespace DraveRel.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class US_AppResources {

        public static string res_can_summary_openOrder_addShiftMsg {
            get {
                return ResourceManager.GetString("res_can_summary_openOrder_addShiftMsg", resourceCulture);
            }
        }

        public static string res_can_tapIt {
            get {
                return ResourceManager.GetString("res_can_tapIt", resourceCulture);
            }
        }

        public static string res_can_timeOutException {
            get {
                return ResourceManager.GetString("res_can_timeOutException", resourceCulture);
            }
        }

        public static string res_can_timesheet_CheckoutHourvalidation {
            get {
                return ResourceManager.GetString("res_can_timesheet_CheckoutHourvalidation", resourceCulture);
            }
        }

        public static string res_can_timesheet_Hour {
            get {
                return ResourceManager.GetString("res_can_timesheet_Hour", resourceCulture);
            }
        }

        public static string res_can_timesheet_Invalidshift {
            get {
                return ResourceManager.GetString("res_can_timesheet_Invalidshift", resourceCulture);
            }
        }

        public static string res_can_timesheet_minute {
            get {
                return ResourceManager.GetString("res_can_timesheet_minute", resourceCulture);
            }
        }

        public static string res_can_timesheet_validCheckintime {
            get {
                return ResourceManager.GetString("res_can_timesheet_validCheckintime", resourceCulture);
            }
        }

        public static string res_can_userDenyAccess_toCalender {
            get {
                return ResourceManager.GetString("res_can_userDenyAccess_toCalender", resourceCulture);
            }
        }

        public static string res_can_video_errormessage_heading {
            get {
                return ResourceManager.GetString("res_can_video_errormessage_heading", resourceCulture);
            }
        }

        public static string res_can_video_size_exception {
            get {
                return ResourceManager.GetString("res_can_video_size_exception", resourceCulture);
            }
        }

        public static string res_can_welcome_signupmessage {
            get {
                return ResourceManager.GetString("res_can_welcome_signupmessage", resourceCulture);
            }
        }

        public static string res_can_yes {
            get {
                return ResourceManager.GetString("res_can_yes", resourceCulture);
            }
        }

        public static string res_cand_accountNumber {
            get {
                return ResourceManager.GetString("res_cand_accountNumber", resourceCulture);
            }
        }

        public static string res_cand_accountNumber_verify {
            get {
                return ResourceManager.GetString("res_cand_accountNumber_verify", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard__ {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_@", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_assgnConfirmed {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_assgnConfirmed", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_assgnToStartHrsHeading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_assgnToStartHrsHeading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_assgnToStartMinsHeading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_assgnToStartMinsHeading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_assgnWithdraw {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_assgnWithdraw", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_beenhired {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_beenhired", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_callemployer {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_callemployer", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_callText {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_callText", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_main_footer {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_main_footer", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_main_footer_late {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_main_footer_late", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_main_header {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_main_header", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_sub_footer {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_sub_footer", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_sub_footer_late {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_sub_footer_late", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_checkin_sub_header {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_checkin_sub_header", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_completeOnboarding {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_completeOnboarding", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_didyouknow {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_didyouknow", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_didyouknow2 {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_didyouknow2", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_didyouknow8 {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_didyouknow8", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_didyouknowheader {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_didyouknowheader", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_hiredbtntext {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_hiredbtntext", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_hiredheading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_hiredheading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_jobofferbtntext {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_jobofferbtntext", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_jobofferheading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_jobofferheading", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_joboffers {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_joboffers", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_joboffersubtext {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_joboffersubtext", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_joboffersubtextSingle {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_joboffersubtextSingle", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_nextassgnbtntext {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_nextassgnbtntext", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_nextassgnheading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_nextassgnheading", resourceCulture);
            }
        }

        public static string res_cand_activeDashboard_noJob {
            get {
                return ResourceManager.GetString("res_cand_activeDashboard_noJob", resourceCulture);
            }
        }

        public static string res_cand_activeDashboard_noJob_Description1 {
            get {
                return ResourceManager.GetString("res_cand_activeDashboard_noJob_Description1", resourceCulture);
            }
        }

        public static string res_cand_activeDashboard_noJob_Description2 {
            get {
                return ResourceManager.GetString("res_cand_activeDashboard_noJob_Description2", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_nonpayrollprofileBtnText {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_nonpayrollprofileBtnText", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_oneStep {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_oneStep", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingGotThis {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingGotThis", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoinghr {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoinghr", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoinghrs {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoinghrs", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingLeft {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingLeft", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingMin {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingMin", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftCheckOutNow {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftCheckOutNow", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftKeepWork {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftKeepWork", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftLeaveEarly {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftLeaveEarly", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftOnly {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftOnly", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftSubTitle {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftSubTitle", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftTitle {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftTitle", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftTitleExclamation {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftTitleExclamation", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_onGoingShiftUntilCheckout {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_onGoingShiftUntilCheckout", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_PendingVerification_btn_txt {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_PendingVerification_btn_txt", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_platform {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_platform", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_profileBtn_takePic_Text {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_profileBtn_takePic_Text", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_profileBtnText {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_profileBtnText", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_profilecomplete {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_profilecomplete", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_profileheader {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_profileheader", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_profileInComplete {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_profileInComplete", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_racwn {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_racwn", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_refer_a_friend_Body {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_refer_a_friend_Body", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_refer_a_friend_header {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_refer_a_friend_header", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_refer_a_friend_learn_more {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_refer_a_friend_learn_more", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_refer_a_friend_text_a_friend {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_refer_a_friend_text_a_friend", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_runninglate {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_runninglate", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_runninglatemsg {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_runninglatemsg", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftCompletebtnText {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftCompletebtnText", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftCompleteheading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftCompleteheading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepAt {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepAt", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepDressCode {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepDressCode", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepMapDrive {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepMapDrive", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepMoreDetails {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepMoreDetails", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepPrepFor {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepPrepFor", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepReadyToEarn {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepReadyToEarn", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepReadyWork {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepReadyWork", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepToday {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepToday", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftPrepViewDirections {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftPrepViewDirections", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftstartedbtntext {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftstartedbtntext", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftStartedHeading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftStartedHeading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftToStartBtnText {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftToStartBtnText", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftToStartHeadEnding {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftToStartHeadEnding", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_shiftToStartHeading {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_shiftToStartHeading", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_SignTerm {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_SignTerm", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_signtowork {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_signtowork", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_terms {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_terms", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_typt {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_typt", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_updateExpiredDocs_btn_txt {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_updateExpiredDocs_btn_txt", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_updateExpiredDocsDescription {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_updateExpiredDocsDescription", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_updateExpiredDocsHead {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_updateExpiredDocsHead", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_urassign {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_urassign", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_usCompleteOnboardingDescription {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_usCompleteOnboardingDescription", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_usPendingDescription {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_usPendingDescription", resourceCulture);
            }
        }

        public static string res_cand_activedashboard_usPendingHead {
            get {
                return ResourceManager.GetString("res_cand_activedashboard_usPendingHead", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_viewjoboffer {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_viewjoboffer", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_viewurshifts {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_viewurshifts", resourceCulture);
            }
        }

        public static string res_cand_ActiveDashboard_ydhaa {
            get {
                return ResourceManager.GetString("res_cand_ActiveDashboard_ydhaa", resourceCulture);
            }
        }

        public static string res_cand_alert {
            get {
                return ResourceManager.GetString("res_cand_alert", resourceCulture);
            }
        }

        public static string res_cand_allfields {
            get {
                return ResourceManager.GetString("res_cand_allfields", resourceCulture);
            }
        }

        public static string res_cand_AllowanceErrorText {
            get {
                return ResourceManager.GetString("res_cand_AllowanceErrorText", resourceCulture);
            }
        }

        public static string res_cand_amount_subject_to_change {
            get {
                return ResourceManager.GetString("res_cand_amount_subject_to_change", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_contractprompt {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_contractprompt", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_gotit {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_gotit", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_hiringdecision {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_hiringdecision", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_profilereached {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_profilereached", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_review {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_review", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_successapplied {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_successapplied", resourceCulture);
            }
        }

        public static string res_cand_applycomplete_successapplied_job {
            get {
                return ResourceManager.GetString("res_cand_applycomplete_successapplied_job", resourceCulture);
            }
        }

        public static string res_cand_appsurvey_cancel {
            get {
                return ResourceManager.GetString("res_cand_appsurvey_cancel", resourceCulture);
            }
        }

        public static string res_cand_assignmenthistory {
            get {
                return ResourceManager.GetString("res_cand_assignmenthistory", resourceCulture);
            }
        }

        public static string res_cand_at_job_details_all_select {
            get {
                return ResourceManager.GetString("res_cand_at_job_details_all_select", resourceCulture);
            }
        }

        public static string res_cand_at_job_details_discard_edit {
            get {
                return ResourceManager.GetString("res_cand_at_job_details_discard_edit", resourceCulture);
            }
        }

        public static string res_cand_at_job_details_select_available_days {
            get {
                return ResourceManager.GetString("res_cand_at_job_details_select_available_days", resourceCulture);
            }
        }

        public static string res_cand_at_job_details_view_all {
            get {
                return ResourceManager.GetString("res_cand_at_job_details_view_all", resourceCulture);
            }
        }

        public static string res_cand_at_job_Listing {
            get {
                return ResourceManager.GetString("res_cand_at_job_Listing", resourceCulture);
            }
        }

        public static string res_cand_background_check_email_sent_description {
            get {
                return ResourceManager.GetString("res_cand_background_check_email_sent_description", resourceCulture);
            }
        }

        public static string res_cand_background_check_email_sent_got_it {
            get {
                return ResourceManager.GetString("res_cand_background_check_email_sent_got_it", resourceCulture);
            }
        }

        public static string res_cand_background_check_email_sent_help {
            get {
                return ResourceManager.GetString("res_cand_background_check_email_sent_help", resourceCulture);
            }
        }

        public static string res_cand_background_check_email_sent_title {
            get {
                return ResourceManager.GetString("res_cand_background_check_email_sent_title", resourceCulture);
            }
        }

        public static string res_cand_background_check_not_submitted_cta {
            get {
                return ResourceManager.GetString("res_cand_background_check_not_submitted_cta", resourceCulture);
            }
        }

        public static string res_cand_background_check_not_submitted_desc_1 {
            get {
                return ResourceManager.GetString("res_cand_background_check_not_submitted_desc_1", resourceCulture);
            }
        }

        public static string res_cand_background_check_not_submitted_desc_2 {
            get {
                return ResourceManager.GetString("res_cand_background_check_not_submitted_desc_2", resourceCulture);
            }
        }

        public static string res_cand_background_check_not_submitted_desc_here {
            get {
                return ResourceManager.GetString("res_cand_background_check_not_submitted_desc_here", resourceCulture);
            }
        }

        public static string res_cand_background_check_not_submitted_title {
            get {
                return ResourceManager.GetString("res_cand_background_check_not_submitted_title", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_complete_i9 {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_complete_i9", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_description {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_description", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_got_it {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_got_it", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_help {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_help", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_meet_your_friend {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_meet_your_friend", resourceCulture);
            }
        }

        public static string res_cand_background_check_processing_title {
            get {
                return ResourceManager.GetString("res_cand_background_check_processing_title", resourceCulture);
            }
        }

        public static string res_cand_background_check_status_action_required {
            get {
                return ResourceManager.GetString("res_cand_background_check_status_action_required", resourceCulture);
            }
        }

        public static string res_cand_background_check_status_check_email {
            get {
                return ResourceManager.GetString("res_cand_background_check_status_check_email", resourceCulture);
            }
        }

        public static string res_cand_background_check_status_not_cleared {
            get {
                return ResourceManager.GetString("res_cand_background_check_status_not_cleared", resourceCulture);
            }
        }

        public static string res_cand_background_check_status_reviewing_results {
            get {
                return ResourceManager.GetString("res_cand_background_check_status_reviewing_results", resourceCulture);
            }
        }

        public static string res_cand_background_check_support_description {
            get {
                return ResourceManager.GetString("res_cand_background_check_support_description", resourceCulture);
            }
        }

        public static string res_cand_background_check_support_description2 {
            get {
                return ResourceManager.GetString("res_cand_background_check_support_description2", resourceCulture);
            }
        }

        public static string res_cand_background_check_support_got_it {
            get {
                return ResourceManager.GetString("res_cand_background_check_support_got_it", resourceCulture);
            }
        }

        public static string res_cand_background_check_support_title {
            get {
                return ResourceManager.GetString("res_cand_background_check_support_title", resourceCulture);
            }
        }

        public static string res_cand_Bank {
            get {
                return ResourceManager.GetString("res_cand_Bank", resourceCulture);
            }
        }

        public static string res_cand_bank_errormsg_enter_permitexp {
            get {
                return ResourceManager.GetString("res_cand_bank_errormsg_enter_permitexp", resourceCulture);
            }
        }

        public static string res_cand_baseview_errormsg_report_issue {
            get {
                return ResourceManager.GetString("res_cand_baseview_errormsg_report_issue", resourceCulture);
            }
        }

        public static string res_cand_bothname {
            get {
                return ResourceManager.GetString("res_cand_bothname", resourceCulture);
            }
        }

        public static string res_cand_breaktype_min_zerobreak {
            get {
                return ResourceManager.GetString("res_cand_breaktype_min_zerobreak", resourceCulture);
            }
        }

        public static string res_cand_breaktype_nonpaid {
            get {
                return ResourceManager.GetString("res_cand_breaktype_nonpaid", resourceCulture);
            }
        }

        public static string res_cand_breaktype_paid {
            get {
                return ResourceManager.GetString("res_cand_breaktype_paid", resourceCulture);
            }
        }

        public static string res_cand_breaktype_zerobreak {
            get {
                return ResourceManager.GetString("res_cand_breaktype_zerobreak", resourceCulture);
            }
        }

        public static string res_cand_cancel {
            get {
                return ResourceManager.GetString("res_cand_cancel", resourceCulture);
            }
        }

        public static string res_cand_cancellation_other_placeholder {
            get {
                return ResourceManager.GetString("res_cand_cancellation_other_placeholder", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_aboutToExpire {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_aboutToExpire", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_profilereachedlbl_gotodashboard {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_profilereachedlbl_gotodashboard", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_profilereachedlbl_list_footer {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_profilereachedlbl_list_footer", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_profilereachedlbl_list_header {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_profilereachedlbl_list_header", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_profilereachedlbl_skip {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_profilereachedlbl_skip", resourceCulture);
            }
        }

        public static string res_cand_candjobcompliance_successapplied {
            get {
                return ResourceManager.GetString("res_cand_candjobcompliance_successapplied", resourceCulture);
            }
        }

        public static string res_cand_changePassword_Success {
            get {
                return ResourceManager.GetString("res_cand_changePassword_Success", resourceCulture);
            }
        }

        public static string res_cand_changePassword_successMessage {
            get {
                return ResourceManager.GetString("res_cand_changePassword_successMessage", resourceCulture);
            }
        }

        public static string res_cand_chat_defaultstate_text {
            get {
                return ResourceManager.GetString("res_cand_chat_defaultstate_text", resourceCulture);
            }
        }

        public static string res_cand_chat_detail_image {
            get {
                return ResourceManager.GetString("res_cand_chat_detail_image", resourceCulture);
            }
        }

        public static string res_cand_chat_save_image {
            get {
                return ResourceManager.GetString("res_cand_chat_save_image", resourceCulture);
            }
        }

        public static string res_cand_chat_save_image_Toast {
            get {
                return ResourceManager.GetString("res_cand_chat_save_image_Toast", resourceCulture);
            }
        }

        public static string res_cand_checkInOut {
            get {
                return ResourceManager.GetString("res_cand_checkInOut", resourceCulture);
            }
        }

        public static string res_cand_checkout_shift_button {
            get {
                return ResourceManager.GetString("res_cand_checkout_shift_button", resourceCulture);
            }
        }

        public static string res_cand_checkout_shift_footer_subtitle {
            get {
                return ResourceManager.GetString("res_cand_checkout_shift_footer_subtitle", resourceCulture);
            }
        }

        public static string res_cand_checkout_shift_footer_title {
            get {
                return ResourceManager.GetString("res_cand_checkout_shift_footer_title", resourceCulture);
            }
        }

        public static string res_cand_checkout_shift_subtitle {
            get {
                return ResourceManager.GetString("res_cand_checkout_shift_subtitle", resourceCulture);
            }
        }

        public static string res_cand_checkout_shift_title {
            get {
                return ResourceManager.GetString("res_cand_checkout_shift_title", resourceCulture);
            }
        }

        public static string res_cand_checkr_status_label {
            get {
                return ResourceManager.GetString("res_cand_checkr_status_label", resourceCulture);
            }
        }

        public static string res_cand_cityname {
            get {
                return ResourceManager.GetString("res_cand_cityname", resourceCulture);
            }
        }

        public static string res_cand_comm_map_Belike {
            get {
                return ResourceManager.GetString("res_cand_comm_map_Belike", resourceCulture);
            }
        }

        public static string res_cand_comm_map_earned {
            get {
                return ResourceManager.GetString("res_cand_comm_map_earned", resourceCulture);
            }
        }

        public static string res_cand_comm_map_gotIt {
            get {
                return ResourceManager.GetString("res_cand_comm_map_gotIt", resourceCulture);
            }
        }

        public static string res_cand_comm_map_multiroled {
            get {
                return ResourceManager.GetString("res_cand_comm_map_multiroled", resourceCulture);
            }
        }

        public static string res_cand_comm_postreg_heading {
            get {
                return ResourceManager.GetString("res_cand_comm_postreg_heading", resourceCulture);
            }
        }

        public static string res_cand_comm_postreg_text {
            get {
                return ResourceManager.GetString("res_cand_comm_postreg_text", resourceCulture);
            }
        }
    }
}
