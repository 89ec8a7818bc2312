namespace DraveRel.Localization {
    public partial class US_AppResources {
        
        public static string res_cand_comm_prereg_heading {
            get {
                return ResourceManager.GetString("res_cand_comm_prereg_heading", resourceCulture);
            }
        }
        
        public static string res_cand_comm_prereg_text {
            get {
                return ResourceManager.GetString("res_cand_comm_prereg_text", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_aboutToExpireHeading {
            get {
                return ResourceManager.GetString("res_cand_compliance_aboutToExpireHeading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_checkr_initiated_alert_header {
            get {
                return ResourceManager.GetString("res_cand_compliance_checkr_initiated_alert_header", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_checkr_initiated_header_label {
            get {
                return ResourceManager.GetString("res_cand_compliance_checkr_initiated_header_label", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_checkr_initiated_message_label {
            get {
                return ResourceManager.GetString("res_cand_compliance_checkr_initiated_message_label", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_checkr_verification_status_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_checkr_verification_status_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_checkr_verification_status_sub_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_checkr_verification_status_sub_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_everfy_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_everfy_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9contacttext {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9contacttext", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9starttext {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9starttext", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9statusheadText {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9statusheadText", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9stepskipText {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9stepskipText", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9stepText1 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9stepText1", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9stepText2 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9stepText2", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9stepText3 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9stepText3", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9stepText4 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9stepText4", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9verification_text1 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9verification_text1", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9verification_text2 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9verification_text2", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_i9verification_text3 {
            get {
                return ResourceManager.GetString("res_cand_compliance_i9verification_text3", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_interview_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_interview_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_main_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_main_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_oneLiner_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_oneLiner_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_prescreening_interview_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_prescreening_interview_heading", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_profile_verification {
            get {
                return ResourceManager.GetString("res_cand_compliance_profile_verification", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_rqmnt_head {
            get {
                return ResourceManager.GetString("res_cand_compliance_rqmnt_head", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_ssn_missing {
            get {
                return ResourceManager.GetString("res_cand_compliance_ssn_missing", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_AboutToExpire {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_AboutToExpire", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_completed {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_completed", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_Expired {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_Expired", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_in_progress {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_in_progress", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_inProgress {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_inProgress", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_notComplted {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_notComplted", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_notsubmitted {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_notsubmitted", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_notsuccess {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_notsuccess", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_open {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_open", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_passed {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_passed", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_scheduledat {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_scheduledat", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_schedulenow {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_schedulenow", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_status_verificationPending {
            get {
                return ResourceManager.GetString("res_cand_compliance_status_verificationPending", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_steps {
            get {
                return ResourceManager.GetString("res_cand_compliance_steps", resourceCulture);
            }
        }
        
        public static string res_cand_compliance_stepsToFollow_heading {
            get {
                return ResourceManager.GetString("res_cand_compliance_stepsToFollow_heading", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_background_head {
            get {
                return ResourceManager.GetString("res_cand_consent_form_background_head", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_e_verify {
            get {
                return ResourceManager.GetString("res_cand_consent_form_e_verify", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_electronic_sign_optout_form {
            get {
                return ResourceManager.GetString("res_cand_consent_form_electronic_sign_optout_form", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_esignature_empty {
            get {
                return ResourceManager.GetString("res_cand_consent_form_esignature_empty", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_esignature_invalid {
            get {
                return ResourceManager.GetString("res_cand_consent_form_esignature_invalid", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_hand_book_verification_link_text {
            get {
                return ResourceManager.GetString("res_cand_consent_form_hand_book_verification_link_text", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_handbook_head {
            get {
                return ResourceManager.GetString("res_cand_consent_form_handbook_head", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_handbook_text1 {
            get {
                return ResourceManager.GetString("res_cand_consent_form_handbook_text1", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_handbook_text2 {
            get {
                return ResourceManager.GetString("res_cand_consent_form_handbook_text2", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_handbook_text3 {
            get {
                return ResourceManager.GetString("res_cand_consent_form_handbook_text3", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_handbook_text4 {
            get {
                return ResourceManager.GetString("res_cand_consent_form_handbook_text4", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_paper_work_page_head {
            get {
                return ResourceManager.GetString("res_cand_consent_form_paper_work_page_head", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_Required_for_compliance_verification {
            get {
                return ResourceManager.GetString("res_cand_consent_form_Required_for_compliance_verification", resourceCulture);
            }
        }
        
        public static string res_cand_consent_form_sign_evvatra_page_head {
            get {
                return ResourceManager.GetString("res_cand_consent_form_sign_evvatra_page_head", resourceCulture);
            }
        }
        
        public static string res_cand_consent_hr_notification_head {
            get {
                return ResourceManager.GetString("res_cand_consent_hr_notification_head", resourceCulture);
            }
        }
        
        public static string res_cand_consent_hr_notification_text1 {
            get {
                return ResourceManager.GetString("res_cand_consent_hr_notification_text1", resourceCulture);
            }
        }
        
        public static string res_cand_dasboard_tel {
            get {
                return ResourceManager.GetString("res_cand_dasboard_tel", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard {
            get {
                return ResourceManager.GetString("res_cand_dashboard", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_checkedIn {
            get {
                return ResourceManager.GetString("res_cand_dashboard_checkedIn", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_nonPayRollLeaveAlert {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_nonPayRollLeaveAlert", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert1 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert1", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert2 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert2", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert4 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert4", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert5 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert5", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert6 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert6", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert7 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert7", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlert8 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlert8", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_dashboardhome_profileCompletionAlertDefault {
            get {
                return ResourceManager.GetString("res_cand_dashboard_dashboardhome_profileCompletionAlertDefault", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_device_error {
            get {
                return ResourceManager.GetString("res_cand_dashboard_device_error", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_error_msg {
            get {
                return ResourceManager.GetString("res_cand_dashboard_error_msg", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_experience {
            get {
                return ResourceManager.GetString("res_cand_dashboard_experience", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_intro_text {
            get {
                return ResourceManager.GetString("res_cand_dashboard_intro_text", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_Date_of_Birth {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_Date of Birth", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_emailAddress {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_emailAddress", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_firstname {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_firstname", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_middlename {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_middlename", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_myprofile {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_myprofile", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_persoinfo {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_persoinfo", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_Phone_Number {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_Phone Number", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_personaldet_secondname {
            get {
                return ResourceManager.GetString("res_cand_dashboard_personaldet_secondname", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_plan_my_leave {
            get {
                return ResourceManager.GetString("res_cand_dashboard_plan_my_leave", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_priorcheckouttimeprompt {
            get {
                return ResourceManager.GetString("res_cand_dashboard_priorcheckouttimeprompt", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profile_aboutClientInfo {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profile_aboutClientInfo", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profile_aboutClientInfoEvvatraDesc {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profile_aboutClientInfoEvvatraDesc", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profile_addtionalinfo {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profile_addtionalinfo", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profile_personal_details_lbl {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profile_personal_details_lbl", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profile_selectedroles {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profile_selectedroles", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_1 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_1", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_11 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_11", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_14 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_14", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_2 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_2", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_3 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_3", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_4 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_4", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_5 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_5", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_6 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_6", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_7 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_7", resourceCulture);
            }
        }
        
        public static string res_cand_dashboard_profilevm_8 {
            get {
                return ResourceManager.GetString("res_cand_dashboard_profilevm_8", resourceCulture);
            }
        }
        
        public static string res_cand_dashboardHome_Candidatecontract {
            get {
                return ResourceManager.GetString("res_cand_dashboardHome_Candidatecontract", resourceCulture);
            }
        }
        
        public static string res_cand_dashboardHome_ShiftDue {
            get {
                return ResourceManager.GetString("res_cand_dashboardHome_ShiftDue", resourceCulture);
            }
        }
        
        public static string res_cand_dashboardHome_shifts {
            get {
                return ResourceManager.GetString("res_cand_dashboardHome_shifts", resourceCulture);
            }
        }
        
        public static string res_cand_dateOfBirth {
            get {
                return ResourceManager.GetString("res_cand_dateOfBirth", resourceCulture);
            }
        }
        
        public static string res_cand_direct_deposit_resubmit {
            get {
                return ResourceManager.GetString("res_cand_direct_deposit_resubmit", resourceCulture);
            }
        }
        
        public static string res_cand_direct_deposit_submitted {
            get {
                return ResourceManager.GetString("res_cand_direct_deposit_submitted", resourceCulture);
            }
        }
        
        public static string res_cand_directDeposit_signature_error {
            get {
                return ResourceManager.GetString("res_cand_directDeposit_signature_error", resourceCulture);
            }
        }
        
        public static string res_cand_directDepositSubmission_SubheadingLabel {
            get {
                return ResourceManager.GetString("res_cand_directDepositSubmission_SubheadingLabel", resourceCulture);
            }
        }
        
        public static string res_cand_disabledAlertMessage {
            get {
                return ResourceManager.GetString("res_cand_disabledAlertMessage", resourceCulture);
            }
        }
        
        public static string res_cand_disabledAlertTitle {
            get {
                return ResourceManager.GetString("res_cand_disabledAlertTitle", resourceCulture);
            }
        }
        
        public static string res_cand_disabledCandCardText1 {
            get {
                return ResourceManager.GetString("res_cand_disabledCandCardText1", resourceCulture);
            }
        }
        
        public static string res_cand_disabledCandCardText2 {
            get {
                return ResourceManager.GetString("res_cand_disabledCandCardText2", resourceCulture);
            }
        }
        
        public static string res_cand_disabledCandCardTitle {
            get {
                return ResourceManager.GetString("res_cand_disabledCandCardTitle", resourceCulture);
            }
        }
        
        public static string res_cand_disabledJobAlertMessage {
            get {
                return ResourceManager.GetString("res_cand_disabledJobAlertMessage", resourceCulture);
            }
        }
        
        public static string res_cand_disabledJobMatchesCard {
            get {
                return ResourceManager.GetString("res_cand_disabledJobMatchesCard", resourceCulture);
            }
        }
        
        public static string res_cand_disabledJobTitle {
            get {
                return ResourceManager.GetString("res_cand_disabledJobTitle", resourceCulture);
            }
        }
        
        public static string res_cand_displayalerts_feedbacksubmitted {
            get {
                return ResourceManager.GetString("res_cand_displayalerts_feedbacksubmitted", resourceCulture);
            }
        }
        
        public static string res_cand_download_newVersion_app {
            get {
                return ResourceManager.GetString("res_cand_download_newVersion_app", resourceCulture);
            }
        }
        
        public static string res_cand_download_versionExpired_app {
            get {
                return ResourceManager.GetString("res_cand_download_versionExpired_app", resourceCulture);
            }
        }
        
        public static string res_cand_editexperience_change_message {
            get {
                return ResourceManager.GetString("res_cand_editexperience_change_message", resourceCulture);
            }
        }
        
        public static string res_cand_email_existing_id_error {
            get {
                return ResourceManager.GetString("res_cand_email_existing_id_error", resourceCulture);
            }
        }
        
        public static string res_cand_email_format_error {
            get {
                return ResourceManager.GetString("res_cand_email_format_error", resourceCulture);
            }
        }
        
        public static string res_cand_empty_shift_card_btn_txt {
            get {
                return ResourceManager.GetString("res_cand_empty_shift_card_btn_txt", resourceCulture);
            }
        }
        
        public static string res_cand_empty_shift_card_no_assignments_label_text {
            get {
                return ResourceManager.GetString("res_cand_empty_shift_card_no_assignments_label_text", resourceCulture);
            }
        }
        
        public static string res_cand_empty_shift_card_not_seeing_jobs {
            get {
                return ResourceManager.GetString("res_cand_empty_shift_card_not_seeing_jobs", resourceCulture);
            }
        }
        
        public static string res_cand_enrollment_source_question_label {
            get {
                return ResourceManager.GetString("res_cand_enrollment_source_question_label", resourceCulture);
            }
        }
        
        public static string res_cand_Error {
            get {
                return ResourceManager.GetString("res_cand_Error", resourceCulture);
            }
        }
        
        public static string res_cand_error_oops {
            get {
                return ResourceManager.GetString("res_cand_error_oops", resourceCulture);
            }
        }
        
        public static string res_cand_esignature {
            get {
                return ResourceManager.GetString("res_cand_esignature", resourceCulture);
            }
        }
        
        public static string res_cand_esignature_validation_error {
            get {
                return ResourceManager.GetString("res_cand_esignature_validation_error", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4AdditionalAmountText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4AdditionalAmountText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4ChildTaxCreditsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4ChildTaxCreditsText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4CreditsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4CreditsText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4DeductionsCreditsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4DeductionsCreditsText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4DeductionsTwoEarnersHeading {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4DeductionsTwoEarnersHeading", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4MaritalStatusHeadingText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4MaritalStatusHeadingText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4OtherCreditsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4OtherCreditsText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4OtherDependentsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4OtherDependentsText", resourceCulture);
            }
        }
        
        public static string res_cand_FedaralW4TwoEarnersCreditsText {
            get {
                return ResourceManager.GetString("res_cand_FedaralW4TwoEarnersCreditsText", resourceCulture);
            }
        }
        
        public static string res_cand_federal_allowances_instructions {
            get {
                return ResourceManager.GetString("res_cand_federal_allowances_instructions", resourceCulture);
            }
        }
        
        public static string res_cand_federal_allowances_instructions_irs {
            get {
                return ResourceManager.GetString("res_cand_federal_allowances_instructions_irs", resourceCulture);
            }
        }
        
        public static string res_cand_federal_allowances_instructions_part2 {
            get {
                return ResourceManager.GetString("res_cand_federal_allowances_instructions_part2", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4AdditionalDependants {
            get {
                return ResourceManager.GetString("res_cand_FederalW4AdditionalDependants", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4AdditionalIncome {
            get {
                return ResourceManager.GetString("res_cand_FederalW4AdditionalIncome", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4AdditionalIncomeDescr {
            get {
                return ResourceManager.GetString("res_cand_FederalW4AdditionalIncomeDescr", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ChildrenUnderAge {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ChildrenUnderAge", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ClaimDeductions {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ClaimDeductions", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ClaimDependents {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ClaimDependents", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ClaimTaxExemption {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ClaimTaxExemption", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ClaimTaxExemptionDescr {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ClaimTaxExemptionDescr", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4Deductions {
            get {
                return ResourceManager.GetString("res_cand_FederalW4Deductions", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4DidOweTaxes {
            get {
                return ResourceManager.GetString("res_cand_FederalW4DidOweTaxes", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ExpectOweTaxes {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ExpectOweTaxes", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ExtraWithholding {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ExtraWithholding", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4ExtraWithholdingDescr {
            get {
                return ResourceManager.GetString("res_cand_FederalW4ExtraWithholdingDescr", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingHead {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingHead", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingJointly {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingJointly", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingMarried {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingMarried", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingMarriedOrQualify {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingMarriedOrQualify", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingSingle {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingSingle", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4FilingStatus {
            get {
                return ResourceManager.GetString("res_cand_FederalW4FilingStatus", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4Here {
            get {
                return ResourceManager.GetString("res_cand_FederalW4Here", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4LessThan400 {
            get {
                return ResourceManager.GetString("res_cand_FederalW4LessThan400", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4MoreJobs {
            get {
                return ResourceManager.GetString("res_cand_FederalW4MoreJobs", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4MoreThan200 {
            get {
                return ResourceManager.GetString("res_cand_FederalW4MoreThan200", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4OnlyTwoJobs {
            get {
                return ResourceManager.GetString("res_cand_FederalW4OnlyTwoJobs", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4OtherAdjustments {
            get {
                return ResourceManager.GetString("res_cand_FederalW4OtherAdjustments", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4OtherAdjustmentSubTitle {
            get {
                return ResourceManager.GetString("res_cand_FederalW4OtherAdjustmentSubTitle", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4OtherAdjustmentSubTitleDescr {
            get {
                return ResourceManager.GetString("res_cand_FederalW4OtherAdjustmentSubTitleDescr", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4SelectFilingStatus {
            get {
                return ResourceManager.GetString("res_cand_FederalW4SelectFilingStatus", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4SignatureDetail {
            get {
                return ResourceManager.GetString("res_cand_FederalW4SignatureDetail", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4TaxWithheldTwoJobs {
            get {
                return ResourceManager.GetString("res_cand_FederalW4TaxWithheldTwoJobs", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4TopInfoIRS {
            get {
                return ResourceManager.GetString("res_cand_FederalW4TopInfoIRS", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4TopInfoSubmit {
            get {
                return ResourceManager.GetString("res_cand_FederalW4TopInfoSubmit", resourceCulture);
            }
        }
        
        public static string res_cand_FederalW4TopInfotaxes {
            get {
                return ResourceManager.GetString("res_cand_FederalW4TopInfotaxes", resourceCulture);
            }
        }
        
        public static string res_cand_FederalWChooseClaimTax {
            get {
                return ResourceManager.GetString("res_cand_FederalWChooseClaimTax", resourceCulture);
            }
        }
        
        public static string res_cand_FederalWChooseClaimTaxDescr {
            get {
                return ResourceManager.GetString("res_cand_FederalWChooseClaimTaxDescr", resourceCulture);
            }
        }
        
        public static string res_cand_first {
            get {
                return ResourceManager.GetString("res_cand_first", resourceCulture);
            }
        }
        
        public static string res_cand_Firstname {
            get {
                return ResourceManager.GetString("res_cand_Firstname", resourceCulture);
            }
        }
        
        public static string res_cand_firsttimeapplication_message {
            get {
                return ResourceManager.GetString("res_cand_firsttimeapplication_message", resourceCulture);
            }
        }
        
        public static string res_cand_firsttimeapplication_message_name {
            get {
                return ResourceManager.GetString("res_cand_firsttimeapplication_message_name", resourceCulture);
            }
        }
    }
}
