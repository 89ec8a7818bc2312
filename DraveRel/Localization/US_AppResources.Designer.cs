namespace DraveRel.Localization {
    public partial class US_AppResources {
        
        public static string res_can_dashboard_nextassignmentdate {
            get {
                return ResourceManager.GetString("res_can_dashboard_nextassignmentdate", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_profileUpdate {
            get {
                return ResourceManager.GetString("res_can_dashboard_profileUpdate", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_bodyContent1 {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_bodyContent1", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_bodyContent2 {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_bodyContent2", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_bodyContent3 {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_bodyContent3", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_doneLabel {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_doneLabel", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_emailLabel {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_emailLabel", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_labelBottomPart3 {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_labelBottomPart3", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_referBtn {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_referBtn", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_refer_referLabel {
            get {
                return ResourceManager.GetString("res_can_dashboard_refer_referLabel", resourceCulture);
            }
        }
        
        public static string res_can_dashboard_ycdhbj {
            get {
                return ResourceManager.GetString("res_can_dashboard_ycdhbj", resourceCulture);
            }
        }
        
        public static string res_can_devicetimeerror {
            get {
                return ResourceManager.GetString("res_can_devicetimeerror", resourceCulture);
            }
        }
        
        public static string res_can_directDeposit_emailSupport_editorText {
            get {
                return ResourceManager.GetString("res_can_directDeposit_emailSupport_editorText", resourceCulture);
            }
        }
        
        public static string res_can_directDeposit_haveAnIssue_subheadingLabel1 {
            get {
                return ResourceManager.GetString("res_can_directDeposit_haveAnIssue_subheadingLabel1", resourceCulture);
            }
        }
        
        public static string res_can_downtime_exception {
            get {
                return ResourceManager.GetString("res_can_downtime_exception", resourceCulture);
            }
        }
        
        public static string res_can_duplicate_email {
            get {
                return ResourceManager.GetString("res_can_duplicate_email", resourceCulture);
            }
        }
        
        public static string res_can_duplicate_i9Form_mobile_number {
            get {
                return ResourceManager.GetString("res_can_duplicate_i9Form_mobile_number", resourceCulture);
            }
        }
        
        public static string res_can_editcheckincheckout_chatwarningmesage {
            get {
                return ResourceManager.GetString("res_can_editcheckincheckout_chatwarningmesage", resourceCulture);
            }
        }
        
        public static string res_can_entervalidemail {
            get {
                return ResourceManager.GetString("res_can_entervalidemail", resourceCulture);
            }
        }
        
        public static string res_can_failedToReachServer_exception {
            get {
                return ResourceManager.GetString("res_can_failedToReachServer_exception", resourceCulture);
            }
        }
        
        public static string res_can_feedback_message1 {
            get {
                return ResourceManager.GetString("res_can_feedback_message1", resourceCulture);
            }
        }
        
        public static string res_can_feedback_message2 {
            get {
                return ResourceManager.GetString("res_can_feedback_message2", resourceCulture);
            }
        }
        
        public static string res_can_feedback_message3 {
            get {
                return ResourceManager.GetString("res_can_feedback_message3", resourceCulture);
            }
        }
        
        public static string res_can_feedback_message4 {
            get {
                return ResourceManager.GetString("res_can_feedback_message4", resourceCulture);
            }
        }
        
        public static string res_can_feedback_submit_btn {
            get {
                return ResourceManager.GetString("res_can_feedback_submit_btn", resourceCulture);
            }
        }
        
        public static string res_can_filter_by_date {
            get {
                return ResourceManager.GetString("res_can_filter_by_date", resourceCulture);
            }
        }
        
        public static string res_can_generalException {
            get {
                return ResourceManager.GetString("res_can_generalException", resourceCulture);
            }
        }
        
        public static string res_can_i9_verification_underlined_label2 {
            get {
                return ResourceManager.GetString("res_can_i9_verification_underlined_label2", resourceCulture);
            }
        }
        
        public static string res_can_i9Fom_pending_verification_text_one {
            get {
                return ResourceManager.GetString("res_can_i9Fom_pending_verification_text_one", resourceCulture);
            }
        }
        
        public static string res_can_i9form_admission_number {
            get {
                return ResourceManager.GetString("res_can_i9form_admission_number", resourceCulture);
            }
        }
        
        public static string res_can_i9Form_agent_heading_desc {
            get {
                return ResourceManager.GetString("res_can_i9Form_agent_heading_desc", resourceCulture);
            }
        }
        
        public static string res_can_i9form_alien_authorise_us {
            get {
                return ResourceManager.GetString("res_can_i9form_alien_authorise_us", resourceCulture);
            }
        }
        
        public static string res_can_i9form_alien_security_answer {
            get {
                return ResourceManager.GetString("res_can_i9form_alien_security_answer", resourceCulture);
            }
        }
        
        public static string res_can_i9form_alien_security_question {
            get {
                return ResourceManager.GetString("res_can_i9form_alien_security_question", resourceCulture);
            }
        }
        
        public static string res_can_i9form_citizen_us {
            get {
                return ResourceManager.GetString("res_can_i9form_citizen_us", resourceCulture);
            }
        }
        
        public static string res_can_i9form_email_optional {
            get {
                return ResourceManager.GetString("res_can_i9form_email_optional", resourceCulture);
            }
        }
        
        public static string res_can_i9Form_have_applied_ssn {
            get {
                return ResourceManager.GetString("res_can_i9Form_have_applied_ssn", resourceCulture);
            }
        }
        
        public static string res_can_i9Form_have_applied_ssn_text {
            get {
                return ResourceManager.GetString("res_can_i9Form_have_applied_ssn_text", resourceCulture);
            }
        }
        
        public static string res_can_i9form_invalid_alien {
            get {
                return ResourceManager.GetString("res_can_i9form_invalid_alien", resourceCulture);
            }
        }
        
        public static string res_can_i9Form_invalid_street {
            get {
                return ResourceManager.GetString("res_can_i9Form_invalid_street", resourceCulture);
            }
        }
        
        public static string res_can_i9Form_invalid_suite_name {
            get {
                return ResourceManager.GetString("res_can_i9Form_invalid_suite_name", resourceCulture);
            }
        }
        
        public static string res_can_i9form_lawful_permanent_us {
            get {
                return ResourceManager.GetString("res_can_i9form_lawful_permanent_us", resourceCulture);
            }
        }
        
        public static string res_can_i9form_middle_name {
            get {
                return ResourceManager.GetString("res_can_i9form_middle_name", resourceCulture);
            }
        }
        
        public static string res_can_i9form_mobile_number {
            get {
                return ResourceManager.GetString("res_can_i9form_mobile_number", resourceCulture);
            }
        }
        
        public static string res_can_i9form_non_citizen_us {
            get {
                return ResourceManager.GetString("res_can_i9form_non_citizen_us", resourceCulture);
            }
        }
        
        public static string res_can_i9form_othername {
            get {
                return ResourceManager.GetString("res_can_i9form_othername", resourceCulture);
            }
        }
        
        public static string res_can_i9form_passport_number {
            get {
                return ResourceManager.GetString("res_can_i9form_passport_number", resourceCulture);
            }
        }
        
        public static string res_can_i9form_uscis_number {
            get {
                return ResourceManager.GetString("res_can_i9form_uscis_number", resourceCulture);
            }
        }
        
        public static string res_can_i9form_uscis_number_invalid {
            get {
                return ResourceManager.GetString("res_can_i9form_uscis_number_invalid", resourceCulture);
            }
        }
        
        public static string res_can_i9verificatrion_moreinfo {
            get {
                return ResourceManager.GetString("res_can_i9verificatrion_moreinfo", resourceCulture);
            }
        }
        
        public static string res_can_interviewscheduled {
            get {
                return ResourceManager.GetString("res_can_interviewscheduled", resourceCulture);
            }
        }
        
        public static string res_can_interviewscheduledsavebutton {
            get {
                return ResourceManager.GetString("res_can_interviewscheduledsavebutton", resourceCulture);
            }
        }
        
        public static string res_can_invaliduser {
            get {
                return ResourceManager.GetString("res_can_invaliduser", resourceCulture);
            }
        }
        
        public static string res_can_jobdetail_venuedirection {
            get {
                return ResourceManager.GetString("res_can_jobdetail_venuedirection", resourceCulture);
            }
        }
        
        public static string res_can_jobdetails_accept_btn {
            get {
                return ResourceManager.GetString("res_can_jobdetails_accept_btn", resourceCulture);
            }
        }
        
        public static string res_can_joblisting_AddressNot_available {
            get {
                return ResourceManager.GetString("res_can_joblisting_AddressNot_available", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailDeliveryConfirmation_dashboardBtnLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailDeliveryConfirmation_dashboardBtnLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailDeliveryConfirmation_Label1 {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailDeliveryConfirmation_Label1", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailDeliveryConfirmation_Label2 {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailDeliveryConfirmation_Label2", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailSupport_editorText {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailSupport_editorText", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailSupport_headingLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailSupport_headingLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_emailSupport_submitBtnLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_emailSupport_submitBtnLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_callLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_callLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_emailLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_emailLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_headingLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_headingLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_subheadingLabel {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_subheadingLabel", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_subheadingLabel1 {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_subheadingLabel1", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_haveAnIssue_subheadingLabel2 {
            get {
                return ResourceManager.GetString("res_can_joboffers_haveAnIssue_subheadingLabel2", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_hiredJobs_noOffersText {
            get {
                return ResourceManager.GetString("res_can_jobOffers_hiredJobs_noOffersText", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_myJobs_heading {
            get {
                return ResourceManager.GetString("res_can_jobOffers_myJobs_heading", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_myJobs_hiredTab {
            get {
                return ResourceManager.GetString("res_can_jobOffers_myJobs_hiredTab", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_myJobs_pendingTab {
            get {
                return ResourceManager.GetString("res_can_jobOffers_myJobs_pendingTab", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_myJobs_unsuccessfulTab {
            get {
                return ResourceManager.GetString("res_can_jobOffers_myJobs_unsuccessfulTab", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_pastJobs_total_earned_Label {
            get {
                return ResourceManager.GetString("res_can_joboffers_pastJobs_total_earned_Label", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_pastJobs_total_shifts_Label {
            get {
                return ResourceManager.GetString("res_can_joboffers_pastJobs_total_shifts_Label", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_complete_verification {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_complete_verification", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_contractBtn {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_contractBtn", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_noOffers {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_noOffers", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_pendingAcceptance {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_pendingAcceptance", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_pendingContract {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_pendingContract", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_signContractConfirmLabel {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_signContractConfirmLabel", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_signContractLabel {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_signContractLabel", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_signContractLabel_single {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_signContractLabel_single", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_pendingJobs_signContractLabelConfirm_single {
            get {
                return ResourceManager.GetString("res_can_jobOffers_pendingJobs_signContractLabelConfirm_single", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_unsuccessful_applicationCount_Label {
            get {
                return ResourceManager.GetString("res_can_joboffers_unsuccessful_applicationCount_Label", resourceCulture);
            }
        }
        
        public static string res_can_joboffers_unsuccessful_labelTitle {
            get {
                return ResourceManager.GetString("res_can_joboffers_unsuccessful_labelTitle", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_unsuccessfulJobs_canunAvailable {
            get {
                return ResourceManager.GetString("res_can_jobOffers_unsuccessfulJobs_canunAvailable", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_unsuccessfulJobs_noOffers {
            get {
                return ResourceManager.GetString("res_can_jobOffers_unsuccessfulJobs_noOffers", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_unsuccessfulJobs_rejected {
            get {
                return ResourceManager.GetString("res_can_jobOffers_unsuccessfulJobs_rejected", resourceCulture);
            }
        }
        
        public static string res_can_jobOffers_unsuccessfulJobs_selectedAnotherCand {
            get {
                return ResourceManager.GetString("res_can_jobOffers_unsuccessfulJobs_selectedAnotherCand", resourceCulture);
            }
        }
        
        public static string res_can_jobRole_toCalender {
            get {
                return ResourceManager.GetString("res_can_jobRole_toCalender", resourceCulture);
            }
        }
        
        public static string res_can_lbl_PaperCheck {
            get {
                return ResourceManager.GetString("res_can_lbl_PaperCheck", resourceCulture);
            }
        }
        
        public static string res_can_lbl_PaperCheck_Description {
            get {
                return ResourceManager.GetString("res_can_lbl_PaperCheck_Description", resourceCulture);
            }
        }
        
        public static string res_can_lbl_timesheet_summary_Cash {
            get {
                return ResourceManager.GetString("res_can_lbl_timesheet_summary_Cash", resourceCulture);
            }
        }
        
        public static string res_can_lbl_timesheet_summary_DirectDeposit {
            get {
                return ResourceManager.GetString("res_can_lbl_timesheet_summary_DirectDeposit", resourceCulture);
            }
        }
        
        public static string res_can_lbl_timesheet_summary_PaperCheck {
            get {
                return ResourceManager.GetString("res_can_lbl_timesheet_summary_PaperCheck", resourceCulture);
            }
        }
        
        public static string res_can_login_callSupportLabel {
            get {
                return ResourceManager.GetString("res_can_login_callSupportLabel", resourceCulture);
            }
        }
        
        public static string res_can_login_failed {
            get {
                return ResourceManager.GetString("res_can_login_failed", resourceCulture);
            }
        }
        
        public static string res_can_login_heading {
            get {
                return ResourceManager.GetString("res_can_login_heading", resourceCulture);
            }
        }
        
        public static string res_can_login_hint_create_password {
            get {
                return ResourceManager.GetString("res_can_login_hint_create_password", resourceCulture);
            }
        }
        
        public static string res_can_login_status_createpassword {
            get {
                return ResourceManager.GetString("res_can_login_status_createpassword", resourceCulture);
            }
        }
        
        public static string res_can_login_status_enterpassword {
            get {
                return ResourceManager.GetString("res_can_login_status_enterpassword", resourceCulture);
            }
        }
        
        public static string res_can_login_status1 {
            get {
                return ResourceManager.GetString("res_can_login_status1", resourceCulture);
            }
        }
        
        public static string res_can_login_status2 {
            get {
                return ResourceManager.GetString("res_can_login_status2", resourceCulture);
            }
        }
        
        public static string res_can_login_status3 {
            get {
                return ResourceManager.GetString("res_can_login_status3", resourceCulture);
            }
        }
        
        public static string res_can_login_title_top {
            get {
                return ResourceManager.GetString("res_can_login_title_top", resourceCulture);
            }
        }
        
        public static string res_can_login_welcome_screen_msg_new {
            get {
                return ResourceManager.GetString("res_can_login_welcome_screen_msg_new", resourceCulture);
            }
        }
        
        public static string res_can_loginbtn_nxt {
            get {
                return ResourceManager.GetString("res_can_loginbtn_nxt", resourceCulture);
            }
        }
        
        public static string res_can_loginbtn_signIn {
            get {
                return ResourceManager.GetString("res_can_loginbtn_signIn", resourceCulture);
            }
        }
        
        public static string res_can_myjobs_completedtab_empty {
            get {
                return ResourceManager.GetString("res_can_myjobs_completedtab_empty", resourceCulture);
            }
        }
        
        public static string res_can_myjobs_completedtab_title {
            get {
                return ResourceManager.GetString("res_can_myjobs_completedtab_title", resourceCulture);
            }
        }
        
        public static string res_can_myjobs_completedtab_unsuccessfull_tab {
            get {
                return ResourceManager.GetString("res_can_myjobs_completedtab_unsuccessfull_tab", resourceCulture);
            }
        }
        
        public static string res_can_myjobs_shift_managed_by_client {
            get {
                return ResourceManager.GetString("res_can_myjobs_shift_managed_by_client", resourceCulture);
            }
        }
        
        public static string res_can_myjobsshiftdetails_tab_one {
            get {
                return ResourceManager.GetString("res_can_myjobsshiftdetails_tab_one", resourceCulture);
            }
        }
        
        public static string res_can_myjobsshiftdetails_tab_two {
            get {
                return ResourceManager.GetString("res_can_myjobsshiftdetails_tab_two", resourceCulture);
            }
        }
        
        public static string res_can_myshift_CantJoin {
            get {
                return ResourceManager.GetString("res_can_myshift_CantJoin", resourceCulture);
            }
        }
        
        public static string res_can_myshift_nobookedJob {
            get {
                return ResourceManager.GetString("res_can_myshift_nobookedJob", resourceCulture);
            }
        }
        
        public static string res_can_myshifts_hour_label {
            get {
                return ResourceManager.GetString("res_can_myshifts_hour_label", resourceCulture);
            }
        }
        
        public static string res_can_networkFailedException {
            get {
                return ResourceManager.GetString("res_can_networkFailedException", resourceCulture);
            }
        }
        
        public static string res_can_no {
            get {
                return ResourceManager.GetString("res_can_no", resourceCulture);
            }
        }
        
        public static string res_can_noactiveNetwork_exception {
            get {
                return ResourceManager.GetString("res_can_noactiveNetwork_exception", resourceCulture);
            }
        }
        
        public static string res_can_notification_chat1 {
            get {
                return ResourceManager.GetString("res_can_notification_chat1", resourceCulture);
            }
        }
        
        public static string res_can_notification_chat2 {
            get {
                return ResourceManager.GetString("res_can_notification_chat2", resourceCulture);
            }
        }
        
        public static string res_can_notification_offer1 {
            get {
                return ResourceManager.GetString("res_can_notification_offer1", resourceCulture);
            }
        }
        
        public static string res_can_notification_offer2 {
            get {
                return ResourceManager.GetString("res_can_notification_offer2", resourceCulture);
            }
        }
        
        public static string res_can_notification_popupcancelmessage {
            get {
                return ResourceManager.GetString("res_can_notification_popupcancelmessage", resourceCulture);
            }
        }
        
        public static string res_can_notification_popupviewmessage {
            get {
                return ResourceManager.GetString("res_can_notification_popupviewmessage", resourceCulture);
            }
        }
        
        public static string res_can_Notify_Disabled_msg {
            get {
                return ResourceManager.GetString("res_can_Notify_Disabled_msg", resourceCulture);
            }
        }
        
        public static string res_can_Notify_enabled_msg {
            get {
                return ResourceManager.GetString("res_can_Notify_enabled_msg", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_AdvancedDrugScreen_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_AdvancedDrugScreen_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_complete_i9verificationLabel {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_complete_i9verificationLabel", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_complete_NationalLabel {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_complete_NationalLabel", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_complete_prescreeningLabel {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_complete_prescreeningLabel", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_complete_processLabel {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_complete_processLabel", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_LabDrugTestDrugScreeningPanel5_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_LabDrugTestDrugScreeningPanel5_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_LabDrugTestDrugScreeningPanel7_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_LabDrugTestDrugScreeningPanel7_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_MouthSwabDrugScreeningType1_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_MouthSwabDrugScreeningType1_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_MouthSwabDrugScreeningType2_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_MouthSwabDrugScreeningType2_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_OralFluidDrugScreen_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_OralFluidDrugScreen_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_PanelDrugScreen10_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_PanelDrugScreen10_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_compliance_PanelDrugScreen5_Label {
            get {
                return ResourceManager.GetString("res_can_offer_compliance_PanelDrugScreen5_Label", resourceCulture);
            }
        }
        
        public static string res_can_offer_eeo_stmtLabel {
            get {
                return ResourceManager.GetString("res_can_offer_eeo_stmtLabel", resourceCulture);
            }
        }
        
        public static string res_can_ok {
            get {
                return ResourceManager.GetString("res_can_ok", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_content_page1 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_content_page1", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_content_page2 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_content_page2", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_content_page3 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_content_page3", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_skipbtnText {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_skipbtnText", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_subheading_page1 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_subheading_page1", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_subheading_page2 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_subheading_page2", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_subheading_page3 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_subheading_page3", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_title_page1 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_title_page1", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_title_page2 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_title_page2", resourceCulture);
            }
        }
        
        public static string res_can_onboarding_tutorial_title_page3 {
            get {
                return ResourceManager.GetString("res_can_onboarding_tutorial_title_page3", resourceCulture);
            }
        }
        
        public static string res_can_operationFailedException {
            get {
                return ResourceManager.GetString("res_can_operationFailedException", resourceCulture);
            }
        }
        
        public static string res_can_paperCheck_Address {
            get {
                return ResourceManager.GetString("res_can_paperCheck_Address", resourceCulture);
            }
        }
        
        public static string res_can_partial_shiftdetail_available {
            get {
                return ResourceManager.GetString("res_can_partial_shiftdetail_available", resourceCulture);
            }
        }
        
        public static string res_can_partial_shiftdetail_not_available {
            get {
                return ResourceManager.GetString("res_can_partial_shiftdetail_not_available", resourceCulture);
            }
        }
        
        public static string res_can_payment_Preference {
            get {
                return ResourceManager.GetString("res_can_payment_Preference", resourceCulture);
            }
        }
        
        public static string res_can_payment_Preference_Description {
            get {
                return ResourceManager.GetString("res_can_payment_Preference_Description", resourceCulture);
            }
        }
        
        public static string res_can_pending_timesheet {
            get {
                return ResourceManager.GetString("res_can_pending_timesheet", resourceCulture);
            }
        }
        
        public static string res_can_pending_timesheet1 {
            get {
                return ResourceManager.GetString("res_can_pending_timesheet1", resourceCulture);
            }
        }
        
        public static string res_can_pending_timesheet5 {
            get {
                return ResourceManager.GetString("res_can_pending_timesheet5", resourceCulture);
            }
        }
        
        public static string res_can_pendingjobs_signContractLabel {
            get {
                return ResourceManager.GetString("res_can_pendingjobs_signContractLabel", resourceCulture);
            }
        }
        
        public static string res_can_pincanlocation_next {
            get {
                return ResourceManager.GetString("res_can_pincanlocation_next", resourceCulture);
            }
        }
        
        public static string res_can_pinclientlocation_addressInvalid {
            get {
                return ResourceManager.GetString("res_can_pinclientlocation_addressInvalid", resourceCulture);
            }
        }
        
        public static string res_can_profile_abankdetails_notpersnt_warning {
            get {
                return ResourceManager.GetString("res_can_profile_abankdetails_notpersnt_warning", resourceCulture);
            }
        }
        
        public static string res_can_profile_addCertificates_headingLabel {
            get {
                return ResourceManager.GetString("res_can_profile_addCertificates_headingLabel", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_addressline1Label {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_addressline1Label", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_addressline2Label {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_addressline2Label", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_cityLabel {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_cityLabel", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_Confirmationtext {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_Confirmationtext", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_confirmBtn {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_confirmBtn", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_countryLabel {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_countryLabel", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_fillAllMandatoryPopup {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_fillAllMandatoryPopup", resourceCulture);
            }
        }
        
        public static string res_can_profile_addNewHomeAddress_postCodeLabel {
            get {
                return ResourceManager.GetString("res_can_profile_addNewHomeAddress_postCodeLabel", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_afternoons {
            get {
                return ResourceManager.GetString("res_can_profile_availability_afternoons", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_agree_subheading {
            get {
                return ResourceManager.GetString("res_can_profile_availability_agree_subheading", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_applyall_alert_cancel {
            get {
                return ResourceManager.GetString("res_can_profile_availability_applyall_alert_cancel", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_applyall_alert_heading {
            get {
                return ResourceManager.GetString("res_can_profile_availability_applyall_alert_heading", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_applyall_alert_message {
            get {
                return ResourceManager.GetString("res_can_profile_availability_applyall_alert_message", resourceCulture);
            }
        }
        
        public static string res_can_profile_availability_applyall_alert_no {
            get {
                return ResourceManager.GetString("res_can_profile_availability_applyall_alert_no", resourceCulture);
            }
        }
    }
}
