namespace DraveRel.Localization {
    public partial class US_AppResources {
        
        public static string res_cand_profile_watchexample {
            get {
                return ResourceManager.GetString("res_cand_profile_watchexample", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_message1 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_message1", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_message2 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_message2", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_message3 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_message3", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_message4 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_message4", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_title1 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_title1", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_title2 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_title2", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_title3 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_title3", resourceCulture);
            }
        }
        
        public static string res_cand_profile_welcome_title4 {
            get {
                return ResourceManager.GetString("res_cand_profile_welcome_title4", resourceCulture);
            }
        }
        
        public static string res_cand_profile_youhave {
            get {
                return ResourceManager.GetString("res_cand_profile_youhave", resourceCulture);
            }
        }
        
        public static string res_cand_profilephoto_cancelBtn {
            get {
                return ResourceManager.GetString("res_cand_profilephoto_cancelBtn", resourceCulture);
            }
        }
        
        public static string res_cand_profilephoto_chooseBtn {
            get {
                return ResourceManager.GetString("res_cand_profilephoto_chooseBtn", resourceCulture);
            }
        }
        
        public static string res_cand_profilephoto_takeBtn {
            get {
                return ResourceManager.GetString("res_cand_profilephoto_takeBtn", resourceCulture);
            }
        }
        
        public static string res_cand_profilevideo_chooseBtn {
            get {
                return ResourceManager.GetString("res_cand_profilevideo_chooseBtn", resourceCulture);
            }
        }
        
        public static string res_cand_profilevideo_takeBtn {
            get {
                return ResourceManager.GetString("res_cand_profilevideo_takeBtn", resourceCulture);
            }
        }
        
        public static string res_cand_rateEmployer {
            get {
                return ResourceManager.GetString("res_cand_rateEmployer", resourceCulture);
            }
        }
        
        public static string res_cand_ready_tap_directions {
            get {
                return ResourceManager.GetString("res_cand_ready_tap_directions", resourceCulture);
            }
        }
        
        public static string res_cand_record_permission_request_text {
            get {
                return ResourceManager.GetString("res_cand_record_permission_request_text", resourceCulture);
            }
        }
        
        public static string res_cand_record_submit_message_received_detail_text {
            get {
                return ResourceManager.GetString("res_cand_record_submit_message_received_detail_text", resourceCulture);
            }
        }
        
        public static string res_cand_record_submit_message_received_text {
            get {
                return ResourceManager.GetString("res_cand_record_submit_message_received_text", resourceCulture);
            }
        }
        
        public static string res_cand_referafriend {
            get {
                return ResourceManager.GetString("res_cand_referafriend", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_heading1 {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_heading1", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_label {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_label", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_opt_notifications {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_opt_notifications", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_opt_notifications_description {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_opt_notifications_description", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_opt_notifications_legal1 {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_opt_notifications_legal1", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_opt_notifications_legal2 {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_opt_notifications_legal2", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_opt_notifications_legalEmail {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_opt_notifications_legalEmail", resourceCulture);
            }
        }
        
        public static string res_cand_reg_mobilenumber_Popupheading {
            get {
                return ResourceManager.GetString("res_cand_reg_mobilenumber_Popupheading", resourceCulture);
            }
        }
        
        public static string res_cand_registeration_error {
            get {
                return ResourceManager.GetString("res_cand_registeration_error", resourceCulture);
            }
        }
        
        public static string res_cand_remove_account_msg {
            get {
                return ResourceManager.GetString("res_cand_remove_account_msg", resourceCulture);
            }
        }
        
        public static string res_cand_reset_password_heading {
            get {
                return ResourceManager.GetString("res_cand_reset_password_heading", resourceCulture);
            }
        }
        
        public static string res_cand_reset_password_heading_non_payroll_account_setup {
            get {
                return ResourceManager.GetString("res_cand_reset_password_heading_non_payroll_account_setup", resourceCulture);
            }
        }
        
        public static string res_cand_retry {
            get {
                return ResourceManager.GetString("res_cand_retry", resourceCulture);
            }
        }
        
        public static string res_cand_routingNumber {
            get {
                return ResourceManager.GetString("res_cand_routingNumber", resourceCulture);
            }
        }
        
        public static string res_cand_routingNumber_verify {
            get {
                return ResourceManager.GetString("res_cand_routingNumber_verify", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_are_you_sure {
            get {
                return ResourceManager.GetString("res_cand_rsvp_are_you_sure", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_cancel_header {
            get {
                return ResourceManager.GetString("res_cand_rsvp_cancel_header", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_cancel_header2 {
            get {
                return ResourceManager.GetString("res_cand_rsvp_cancel_header2", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_cancel_submit {
            get {
                return ResourceManager.GetString("res_cand_rsvp_cancel_submit", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_cancelling_shift {
            get {
                return ResourceManager.GetString("res_cand_rsvp_cancelling_shift", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_cant_make_it {
            get {
                return ResourceManager.GetString("res_cand_rsvp_cant_make_it", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_confirm_looking_forward {
            get {
                return ResourceManager.GetString("res_cand_rsvp_confirm_looking_forward", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_confirm_show_me_deets {
            get {
                return ResourceManager.GetString("res_cand_rsvp_confirm_show_me_deets", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_confirm_thank_you {
            get {
                return ResourceManager.GetString("res_cand_rsvp_confirm_thank_you", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_confirm_title {
            get {
                return ResourceManager.GetString("res_cand_rsvp_confirm_title", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_ill_be_there {
            get {
                return ResourceManager.GetString("res_cand_rsvp_ill_be_there", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_last_minute_cancellation {
            get {
                return ResourceManager.GetString("res_cand_rsvp_last_minute_cancellation", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_opt_out {
            get {
                return ResourceManager.GetString("res_cand_rsvp_opt_out", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_shift_hour {
            get {
                return ResourceManager.GetString("res_cand_rsvp_shift_hour", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_shift_hours {
            get {
                return ResourceManager.GetString("res_cand_rsvp_shift_hours", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_shift_less_hour {
            get {
                return ResourceManager.GetString("res_cand_rsvp_shift_less_hour", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_shift_starts_in {
            get {
                return ResourceManager.GetString("res_cand_rsvp_shift_starts_in", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_this_job {
            get {
                return ResourceManager.GetString("res_cand_rsvp_this_job", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_title {
            get {
                return ResourceManager.GetString("res_cand_rsvp_title", resourceCulture);
            }
        }
        
        public static string res_cand_rsvp_we_are_counting_on_you {
            get {
                return ResourceManager.GetString("res_cand_rsvp_we_are_counting_on_you", resourceCulture);
            }
        }
        
        public static string res_cand_second {
            get {
                return ResourceManager.GetString("res_cand_second", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_compose_headtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_compose_headtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_headtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_headtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_infotxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_infotxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_record_audiotxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_record_audiotxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_record_detailtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_record_detailtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_record_headtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_record_headtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_record_releasedtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_record_releasedtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_recordtxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_recordtxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_message_typemessage_placeholdertxt {
            get {
                return ResourceManager.GetString("res_cand_send_message_typemessage_placeholdertxt", resourceCulture);
            }
        }
        
        public static string res_cand_send_text {
            get {
                return ResourceManager.GetString("res_cand_send_text", resourceCulture);
            }
        }
        
        public static string res_cand_session {
            get {
                return ResourceManager.GetString("res_cand_session", resourceCulture);
            }
        }
        
        public static string res_cand_sessionMessage {
            get {
                return ResourceManager.GetString("res_cand_sessionMessage", resourceCulture);
            }
        }
        
        public static string res_cand_setting_removeAccount_disclaimer {
            get {
                return ResourceManager.GetString("res_cand_setting_removeAccount_disclaimer", resourceCulture);
            }
        }
        
        public static string res_cand_settings {
            get {
                return ResourceManager.GetString("res_cand_settings", resourceCulture);
            }
        }
        
        public static string res_cand_shift_addtional_Notes {
            get {
                return ResourceManager.GetString("res_cand_shift_addtional_Notes", resourceCulture);
            }
        }
        
        public static string res_cand_shift_checkin {
            get {
                return ResourceManager.GetString("res_cand_shift_checkin", resourceCulture);
            }
        }
        
        public static string res_cand_shift_checkInOut {
            get {
                return ResourceManager.GetString("res_cand_shift_checkInOut", resourceCulture);
            }
        }
        
        public static string res_cand_shift_checkOut {
            get {
                return ResourceManager.GetString("res_cand_shift_checkOut", resourceCulture);
            }
        }
        
        public static string res_cand_shift_clockIn {
            get {
                return ResourceManager.GetString("res_cand_shift_clockIn", resourceCulture);
            }
        }
        
        public static string res_cand_shift_clockOut {
            get {
                return ResourceManager.GetString("res_cand_shift_clockOut", resourceCulture);
            }
        }
        
        public static string res_cand_shift_confirm {
            get {
                return ResourceManager.GetString("res_cand_shift_confirm", resourceCulture);
            }
        }
        
        public static string res_cand_shift_confirm_cantMakeIt {
            get {
                return ResourceManager.GetString("res_cand_shift_confirm_cantMakeIt", resourceCulture);
            }
        }
        
        public static string res_cand_shift_confirm_msg {
            get {
                return ResourceManager.GetString("res_cand_shift_confirm_msg", resourceCulture);
            }
        }
        
        public static string res_cand_shift_confirm_willBeThere {
            get {
                return ResourceManager.GetString("res_cand_shift_confirm_willBeThere", resourceCulture);
            }
        }
        
        public static string res_cand_shift_deeplink_url {
            get {
                return ResourceManager.GetString("res_cand_shift_deeplink_url", resourceCulture);
            }
        }
        
        public static string res_cand_shift_device_calendar_content {
            get {
                return ResourceManager.GetString("res_cand_shift_device_calendar_content", resourceCulture);
            }
        }
        
        public static string res_cand_shift_device_calendar_heading {
            get {
                return ResourceManager.GetString("res_cand_shift_device_calendar_heading", resourceCulture);
            }
        }
        
        public static string res_cand_shift_label {
            get {
                return ResourceManager.GetString("res_cand_shift_label", resourceCulture);
            }
        }
        
        public static string res_cand_shift_mealBreak {
            get {
                return ResourceManager.GetString("res_cand_shift_mealBreak", resourceCulture);
            }
        }
        
        public static string res_cand_shift_restBreak {
            get {
                return ResourceManager.GetString("res_cand_shift_restBreak", resourceCulture);
            }
        }
        
        public static string res_cand_shift_rsvp_cantMakeIt {
            get {
                return ResourceManager.GetString("res_cand_shift_rsvp_cantMakeIt", resourceCulture);
            }
        }
        
        public static string res_cand_shift_rsvp_willBeThere {
            get {
                return ResourceManager.GetString("res_cand_shift_rsvp_willBeThere", resourceCulture);
            }
        }
        
        public static string res_cand_shift_tips {
            get {
                return ResourceManager.GetString("res_cand_shift_tips", resourceCulture);
            }
        }
        
        public static string res_cand_shiftDetails_add {
            get {
                return ResourceManager.GetString("res_cand_shiftDetails_add", resourceCulture);
            }
        }
        
        public static string res_cand_shiftDetails_location_awayFrom_home {
            get {
                return ResourceManager.GetString("res_cand_shiftDetails_location_awayFrom_home", resourceCulture);
            }
        }
        
        public static string res_cand_shifts_invalidTip {
            get {
                return ResourceManager.GetString("res_cand_shifts_invalidTip", resourceCulture);
            }
        }
        
        public static string res_cand_shifts_label {
            get {
                return ResourceManager.GetString("res_cand_shifts_label", resourceCulture);
            }
        }
        
        public static string res_cand_shifts_label_single {
            get {
                return ResourceManager.GetString("res_cand_shifts_label_single", resourceCulture);
            }
        }
        
        public static string res_cand_shiftsummary_checkintime_warningmessage {
            get {
                return ResourceManager.GetString("res_cand_shiftsummary_checkintime_warningmessage", resourceCulture);
            }
        }
        
        public static string res_cand_shitsummary_checkintime_validatemsg {
            get {
                return ResourceManager.GetString("res_cand_shitsummary_checkintime_validatemsg", resourceCulture);
            }
        }
        
        public static string res_cand_shitsummary_checkouttime_warningmessage {
            get {
                return ResourceManager.GetString("res_cand_shitsummary_checkouttime_warningmessage", resourceCulture);
            }
        }
        
        public static string res_cand_Signature_plssign {
            get {
                return ResourceManager.GetString("res_cand_Signature_plssign", resourceCulture);
            }
        }
        
        public static string res_cand_signin_join {
            get {
                return ResourceManager.GetString("res_cand_signin_join", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login {
            get {
                return ResourceManager.GetString("res_cand_signin_login", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_apple {
            get {
                return ResourceManager.GetString("res_cand_signin_login_apple", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_apple_cancelled {
            get {
                return ResourceManager.GetString("res_cand_signin_login_apple_cancelled", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_email {
            get {
                return ResourceManager.GetString("res_cand_signin_login_email", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_email_btn {
            get {
                return ResourceManager.GetString("res_cand_signin_login_email_btn", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_facebook {
            get {
                return ResourceManager.GetString("res_cand_signin_login_facebook", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_google {
            get {
                return ResourceManager.GetString("res_cand_signin_login_google", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_linkedin {
            get {
                return ResourceManager.GetString("res_cand_signin_login_linkedin", resourceCulture);
            }
        }
        
        public static string res_cand_signin_login_social {
            get {
                return ResourceManager.GetString("res_cand_signin_login_social", resourceCulture);
            }
        }
        
        public static string res_cand_signin_register_continue {
            get {
                return ResourceManager.GetString("res_cand_signin_register_continue", resourceCulture);
            }
        }
        
        public static string res_cand_signin_register_here {
            get {
                return ResourceManager.GetString("res_cand_signin_register_here", resourceCulture);
            }
        }
        
        public static string res_cand_signout {
            get {
                return ResourceManager.GetString("res_cand_signout", resourceCulture);
            }
        }
        
        public static string res_cand_signout_msg {
            get {
                return ResourceManager.GetString("res_cand_signout_msg", resourceCulture);
            }
        }
        
        public static string res_cand_signUp_errormsg_enter_password {
            get {
                return ResourceManager.GetString("res_cand_signUp_errormsg_enter_password", resourceCulture);
            }
        }
        
        public static string res_cand_signup_validationAllFields {
            get {
                return ResourceManager.GetString("res_cand_signup_validationAllFields", resourceCulture);
            }
        }
        
        public static string res_cand_singin_join_email {
            get {
                return ResourceManager.GetString("res_cand_singin_join_email", resourceCulture);
            }
        }
        
        public static string res_cand_singin_join_social {
            get {
                return ResourceManager.GetString("res_cand_singin_join_social", resourceCulture);
            }
        }
        
        public static string res_cand_skill_assessment_tutorial_questionnaire_start_description {
            get {
                return ResourceManager.GetString("res_cand_skill_assessment_tutorial_questionnaire_start_description", resourceCulture);
            }
        }
        
        public static string res_cand_skill_assessment_tutorial_questionnaire_start_title {
            get {
                return ResourceManager.GetString("res_cand_skill_assessment_tutorial_questionnaire_start_title", resourceCulture);
            }
        }
        
        public static string res_cand_social_no_email {
            get {
                return ResourceManager.GetString("res_cand_social_no_email", resourceCulture);
            }
        }
        
        public static string res_cand_social_renderer_emailsignuperror {
            get {
                return ResourceManager.GetString("res_cand_social_renderer_emailsignuperror", resourceCulture);
            }
        }
        
        public static string res_cand_SSN {
            get {
                return ResourceManager.GetString("res_cand_SSN", resourceCulture);
            }
        }
        
        public static string res_cand_state_payroll_exempt_info1 {
            get {
                return ResourceManager.GetString("res_cand_state_payroll_exempt_info1", resourceCulture);
            }
        }
        
        public static string res_cand_state_submission_instructions {
            get {
                return ResourceManager.GetString("res_cand_state_submission_instructions", resourceCulture);
            }
        }
        
        public static string res_cand_state_submission_instructions_part2 {
            get {
                return ResourceManager.GetString("res_cand_state_submission_instructions_part2", resourceCulture);
            }
        }
        
        public static string res_cand_stateSubmissionAllowanceText {
            get {
                return ResourceManager.GetString("res_cand_stateSubmissionAllowanceText", resourceCulture);
            }
        }
        
        public static string res_cand_streetname {
            get {
                return ResourceManager.GetString("res_cand_streetname", resourceCulture);
            }
        }
        
        public static string res_cand_submit_loading_message {
            get {
                return ResourceManager.GetString("res_cand_submit_loading_message", resourceCulture);
            }
        }
        
        public static string res_cand_support_answer_question {
            get {
                return ResourceManager.GetString("res_cand_support_answer_question", resourceCulture);
            }
        }
        
        public static string res_cand_support_awesome_message {
            get {
                return ResourceManager.GetString("res_cand_support_awesome_message", resourceCulture);
            }
        }
        
        public static string res_cand_support_get_in_touch {
            get {
                return ResourceManager.GetString("res_cand_support_get_in_touch", resourceCulture);
            }
        }
        
        public static string res_cand_support_heading {
            get {
                return ResourceManager.GetString("res_cand_support_heading", resourceCulture);
            }
        }
        
        public static string res_cand_support_heading_description {
            get {
                return ResourceManager.GetString("res_cand_support_heading_description", resourceCulture);
            }
        }
        
        public static string res_cand_support_no_worries_message {
            get {
                return ResourceManager.GetString("res_cand_support_no_worries_message", resourceCulture);
            }
        }
        
        public static string res_cand_support_request_call {
            get {
                return ResourceManager.GetString("res_cand_support_request_call", resourceCulture);
            }
        }
        
        public static string res_cand_support_request_call_body_text {
            get {
                return ResourceManager.GetString("res_cand_support_request_call_body_text", resourceCulture);
            }
        }
        
        public static string res_cand_support_send_message {
            get {
                return ResourceManager.GetString("res_cand_support_send_message", resourceCulture);
            }
        }
        
        public static string res_cand_support_send_message_popup_body {
            get {
                return ResourceManager.GetString("res_cand_support_send_message_popup_body", resourceCulture);
            }
        }
        
        public static string res_cand_support_send_message_popup_title {
            get {
                return ResourceManager.GetString("res_cand_support_send_message_popup_title", resourceCulture);
            }
        }
        
        public static string res_cand_third {
            get {
                return ResourceManager.GetString("res_cand_third", resourceCulture);
            }
        }
        
        public static string res_cand_threeyearplus {
            get {
                return ResourceManager.GetString("res_cand_threeyearplus", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_Break {
            get {
                return ResourceManager.GetString("res_cand_timesheet_Break", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_checkedIn {
            get {
                return ResourceManager.GetString("res_cand_timesheet_checkedIn", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_checkedOut {
            get {
                return ResourceManager.GetString("res_cand_timesheet_checkedOut", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_client {
            get {
                return ResourceManager.GetString("res_cand_timesheet_client", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_close {
            get {
                return ResourceManager.GetString("res_cand_timesheet_close", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_confirmed {
            get {
                return ResourceManager.GetString("res_cand_timesheet_confirmed", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_firstRest {
            get {
                return ResourceManager.GetString("res_cand_timesheet_firstRest", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_heading {
            get {
                return ResourceManager.GetString("res_cand_timesheet_heading", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_is_sent_to_payroll {
            get {
                return ResourceManager.GetString("res_cand_timesheet_is_sent_to_payroll", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_PaymentDate {
            get {
                return ResourceManager.GetString("res_cand_timesheet_PaymentDate", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_PaymentMethod {
            get {
                return ResourceManager.GetString("res_cand_timesheet_PaymentMethod", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_role {
            get {
                return ResourceManager.GetString("res_cand_timesheet_role", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_secondRest {
            get {
                return ResourceManager.GetString("res_cand_timesheet_secondRest", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_TotalEarned {
            get {
                return ResourceManager.GetString("res_cand_timesheet_TotalEarned", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_TotalEarned_estimate_text {
            get {
                return ResourceManager.GetString("res_cand_timesheet_TotalEarned_estimate_text", resourceCulture);
            }
        }
        
        public static string res_cand_timesheet_view_timesheet {
            get {
                return ResourceManager.GetString("res_cand_timesheet_view_timesheet", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_actionPending {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_actionPending", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_morebtn {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_morebtn", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_multipleShift {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_multipleShift", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_noshifts {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_noshifts", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_popUp {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_popUp", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_shiftDate {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_shiftDate", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_shiftTimings {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_shiftTimings", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_singleShift {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_singleShift", resourceCulture);
            }
        }
        
        public static string res_cand_timesheets_shiftsDate_title {
            get {
                return ResourceManager.GetString("res_cand_timesheets_shiftsDate_title", resourceCulture);
            }
        }
        
        public static string res_cand_timesheetsummary_detailHeader {
            get {
                return ResourceManager.GetString("res_cand_timesheetsummary_detailHeader", resourceCulture);
            }
        }
        
        public static string res_cand_timesheetsummary_paymentHeader {
            get {
                return ResourceManager.GetString("res_cand_timesheetsummary_paymentHeader", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_accnumber {
            get {
                return ResourceManager.GetString("res_cand_ukbank_accnumber", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_error {
            get {
                return ResourceManager.GetString("res_cand_ukbank_error", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_holdername {
            get {
                return ResourceManager.GetString("res_cand_ukbank_holdername", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_nin {
            get {
                return ResourceManager.GetString("res_cand_ukbank_nin", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_rolerefnum {
            get {
                return ResourceManager.GetString("res_cand_ukbank_rolerefnum", resourceCulture);
            }
        }
        
        public static string res_cand_ukbank_sortcode {
            get {
                return ResourceManager.GetString("res_cand_ukbank_sortcode", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_error_uploading_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_error_uploading_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_footer_certification_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_footer_certification_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_footer_descr_get_certificate {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_footer_descr_get_certificate", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_footer_descr_now {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_footer_descr_now", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_footer_descr_reviewing {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_footer_descr_reviewing", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_footer_not_submitted {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_footer_not_submitted", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_header_certificate_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_header_certificate_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_header_not_submitted {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_header_not_submitted", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_rejected_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_rejected_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_sub_title_certificates {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_sub_title_certificates", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_under_review_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_under_review_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_upload_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_upload_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_uploaded_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_uploaded_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_uploading_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_uploading_status", resourceCulture);
            }
        }
        
        public static string res_cand_upload_certs_verified_status {
            get {
                return ResourceManager.GetString("res_cand_upload_certs_verified_status", resourceCulture);
            }
        }
        
        public static string res_cand_uploadingprofimg {
            get {
                return ResourceManager.GetString("res_cand_uploadingprofimg", resourceCulture);
            }
        }
        
        public static string res_cand_uploadingprofvideo {
            get {
                return ResourceManager.GetString("res_cand_uploadingprofvideo", resourceCulture);
            }
        }
        
        public static string res_cand_UploadIntroductionVideo_fail {
            get {
                return ResourceManager.GetString("res_cand_UploadIntroductionVideo_fail", resourceCulture);
            }
        }
    }
}
