namespace DraveRel.Localization {
    public partial class US_AppResources {

        public static string res_cand_location_service_location_disabled_info3 {
            get {
                return ResourceManager.GetString("res_cand_location_service_location_disabled_info3", resourceCulture);
            }
        }
        
        public static string res_cand_location_service_not_now {
            get {
                return ResourceManager.GetString("res_cand_location_service_not_now", resourceCulture);
            }
        }
        
        public static string res_cand_location_service_tap_enable_location {
            get {
                return ResourceManager.GetString("res_cand_location_service_tap_enable_location", resourceCulture);
            }
        }
        
        public static string res_cand_location_ukPlaceholder {
            get {
                return ResourceManager.GetString("res_cand_location_ukPlaceholder", resourceCulture);
            }
        }
        
        public static string res_cand_loss_network {
            get {
                return ResourceManager.GetString("res_cand_loss_network", resourceCulture);
            }
        }

        public static string res_cand_make_sure_when_to_leave {
            get {
                return ResourceManager.GetString("res_cand_make_sure_when_to_leave", resourceCulture);
            }
        }
        
        public static string res_cand_MiddleName {
            get {
                return ResourceManager.GetString("res_cand_MiddleName", resourceCulture);
            }
        }
        
        public static string res_cand_mobno {
            get {
                return ResourceManager.GetString("res_cand_mobno", resourceCulture);
            }
        }
        
        public static string res_cand_moneyNetworkservice_SubheadingLabel {
            get {
                return ResourceManager.GetString("res_cand_moneyNetworkservice_SubheadingLabel", resourceCulture);
            }
        }
        
        public static string res_cand_my_earning_gross_pay {
            get {
                return ResourceManager.GetString("res_cand_my_earning_gross_pay", resourceCulture);
            }
        }
        
        public static string res_cand_my_earning_hours_worked {
            get {
                return ResourceManager.GetString("res_cand_my_earning_hours_worked", resourceCulture);
            }
        }
        
        public static string res_cand_my_earning_net_pay {
            get {
                return ResourceManager.GetString("res_cand_my_earning_net_pay", resourceCulture);
            }
        }
        
        public static string res_cand_my_earning_No_Data {
            get {
                return ResourceManager.GetString("res_cand_my_earning_No_Data", resourceCulture);
            }
        }
        
        public static string res_cand_my_earning_paySlip {
            get {
                return ResourceManager.GetString("res_cand_my_earning_paySlip", resourceCulture);
            }
        }
        
        public static string res_cand_my_Earnings {
            get {
                return ResourceManager.GetString("res_cand_my_Earnings", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_get_paid_btn_txt {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_get_paid_btn_txt", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_label_Certs_Required {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_label_Certs_Required", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_label_Certs_Required_descr {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_label_Certs_Required_descr", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_label_dress_code {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_label_dress_code", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_label_location {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_label_location", resourceCulture);
            }
        }
        
        public static string res_cand_my_shift_card_label_other_shifts {
            get {
                return ResourceManager.GetString("res_cand_my_shift_card_label_other_shifts", resourceCulture);
            }
        }
        
        public static string res_cand_my_shifts_add_to_calendar {
            get {
                return ResourceManager.GetString("res_cand_my_shifts_add_to_calendar", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs__daysText {
            get {
                return ResourceManager.GetString("res_cand_myjobs__daysText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs__dayText {
            get {
                return ResourceManager.GetString("res_cand_myjobs__dayText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs__hoursText {
            get {
                return ResourceManager.GetString("res_cand_myjobs__hoursText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs__MinutesText {
            get {
                return ResourceManager.GetString("res_cand_myjobs__MinutesText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs__StartsinText {
            get {
                return ResourceManager.GetString("res_cand_myjobs__StartsinText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_daysText {
            get {
                return ResourceManager.GetString("res_cand_myjobs_daysText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_dayText {
            get {
                return ResourceManager.GetString("res_cand_myjobs_dayText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_hired_approvedTimesheets {
            get {
                return ResourceManager.GetString("res_cand_myjobs_hired_approvedTimesheets", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_hired_shiftsComplete {
            get {
                return ResourceManager.GetString("res_cand_myjobs_hired_shiftsComplete", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_hours_single {
            get {
                return ResourceManager.GetString("res_cand_myjobs_hours_single", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_hoursText {
            get {
                return ResourceManager.GetString("res_cand_myjobs_hoursText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_MinutesText {
            get {
                return ResourceManager.GetString("res_cand_myjobs_MinutesText", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_MinutesText_single {
            get {
                return ResourceManager.GetString("res_cand_myjobs_MinutesText_single", resourceCulture);
            }
        }
        
        public static string res_cand_myjobs_pending_pendingEmployer {
            get {
                return ResourceManager.GetString("res_cand_myjobs_pending_pendingEmployer", resourceCulture);
            }
        }
        
        public static string res_cand_myprofile {
            get {
                return ResourceManager.GetString("res_cand_myprofile", resourceCulture);
            }
        }
        
        public static string res_cand_myshift {
            get {
                return ResourceManager.GetString("res_cand_myshift", resourceCulture);
            }
        }
        
        public static string res_cand_myshift_ChatEmployer {
            get {
                return ResourceManager.GetString("res_cand_myshift_ChatEmployer", resourceCulture);
            }
        }
        
        public static string res_cand_myshift_hoursEmployer {
            get {
                return ResourceManager.GetString("res_cand_myshift_hoursEmployer", resourceCulture);
            }
        }
        
        public static string res_cand_myShift_LocationServices_Needed {
            get {
                return ResourceManager.GetString("res_cand_myShift_LocationServices_Needed", resourceCulture);
            }
        }
        
        public static string res_cand_myshift_today {
            get {
                return ResourceManager.GetString("res_cand_myshift_today", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_assignmentTimeout_txt {
            get {
                return ResourceManager.GetString("res_cand_myShifts_assignmentTimeout_txt", resourceCulture);
            }
        }
        
        public static string res_cand_myshifts_chatError {
            get {
                return ResourceManager.GetString("res_cand_myshifts_chatError", resourceCulture);
            }
        }
        
        public static string res_cand_myshifts_chatError2 {
            get {
                return ResourceManager.GetString("res_cand_myshifts_chatError2", resourceCulture);
            }
        }
        
        public static string res_cand_myshifts_checkoutNow {
            get {
                return ResourceManager.GetString("res_cand_myshifts_checkoutNow", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_leavebooking_alert_header {
            get {
                return ResourceManager.GetString("res_cand_myShifts_leavebooking_alert_header", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_leavebooking_alert_txt {
            get {
                return ResourceManager.GetString("res_cand_myShifts_leavebooking_alert_txt", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_leavebooking_txt {
            get {
                return ResourceManager.GetString("res_cand_myShifts_leavebooking_txt", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_leavebookingalert_cancel_txt {
            get {
                return ResourceManager.GetString("res_cand_myShifts_leavebookingalert_cancel_txt", resourceCulture);
            }
        }
        
        public static string res_cand_myShifts_leavebookingalert_ok_txt {
            get {
                return ResourceManager.GetString("res_cand_myShifts_leavebookingalert_ok_txt", resourceCulture);
            }
        }
        
        public static string res_cand_myshifts_reviewJobDetails {
            get {
                return ResourceManager.GetString("res_cand_myshifts_reviewJobDetails", resourceCulture);
            }
        }
        
        public static string res_cand_myshifts_shiftstartedbtntext {
            get {
                return ResourceManager.GetString("res_cand_myshifts_shiftstartedbtntext", resourceCulture);
            }
        }
        
        public static string res_cand_needCopyPopUp {
            get {
                return ResourceManager.GetString("res_cand_needCopyPopUp", resourceCulture);
            }
        }
        
        public static string res_cand_nocalPermissionMessage {
            get {
                return ResourceManager.GetString("res_cand_nocalPermissionMessage", resourceCulture);
            }
        }
        
        public static string res_cand_nocam1 {
            get {
                return ResourceManager.GetString("res_cand_nocam1", resourceCulture);
            }
        }
        
        public static string res_cand_nocamPermissionMessage {
            get {
                return ResourceManager.GetString("res_cand_nocamPermissionMessage", resourceCulture);
            }
        }
        
        public static string res_cand_nogalPermissionMessage {
            get {
                return ResourceManager.GetString("res_cand_nogalPermissionMessage", resourceCulture);
            }
        }
        
        public static string res_cand_none {
            get {
                return ResourceManager.GetString("res_cand_none", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_ClientlevelCompliance_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_ClientlevelCompliance_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_ClientlevelCompliance_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_ClientlevelCompliance_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_ClientlevelCompliance_label3 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_ClientlevelCompliance_label3", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_Drugtest5_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_Drugtest5_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_Drugtest5_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_Drugtest5_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_Drugtest7_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_Drugtest7_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_Drugtest7_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_Drugtest7_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_i9_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_i9_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_i9_label1_link {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_i9_label1_link", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_i9_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_i9_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_i9_label2_link {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_i9_label2_link", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_i9_label3 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_i9_label3", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_mouthswab1_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_mouthswab1_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_mouthswab1_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_mouthswab1_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_mouthswab12_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_mouthswab12_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_mouthswab12_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_mouthswab12_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_national_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_national_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_national_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_national_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_national_label3 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_national_label3", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_prescreen_label1 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_prescreen_label1", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_prescreen_label1_link {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_prescreen_label1_link", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_prescreen_label2 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_prescreen_label2", resourceCulture);
            }
        }
        
        public static string res_cand_offercompliance_prescreen_label3 {
            get {
                return ResourceManager.GetString("res_cand_offercompliance_prescreen_label3", resourceCulture);
            }
        }
        
        public static string res_cand_offline_alert_message {
            get {
                return ResourceManager.GetString("res_cand_offline_alert_message", resourceCulture);
            }
        }
        
        public static string res_cand_offline_alert_Shifts_Title {
            get {
                return ResourceManager.GetString("res_cand_offline_alert_Shifts_Title", resourceCulture);
            }
        }
        
        public static string res_cand_offline_alert_Title {
            get {
                return ResourceManager.GetString("res_cand_offline_alert_Title", resourceCulture);
            }
        }
        
        public static string res_cand_offline_Text {
            get {
                return ResourceManager.GetString("res_cand_offline_Text", resourceCulture);
            }
        }
        
        public static string res_cand_offline_Text2 {
            get {
                return ResourceManager.GetString("res_cand_offline_Text2", resourceCulture);
            }
        }
        
        public static string res_cand_offline_Text3 {
            get {
                return ResourceManager.GetString("res_cand_offline_Text3", resourceCulture);
            }
        }
        
        public static string res_cand_offline_Text4 {
            get {
                return ResourceManager.GetString("res_cand_offline_Text4", resourceCulture);
            }
        }
        
        public static string res_cand_offline_Text5 {
            get {
                return ResourceManager.GetString("res_cand_offline_Text5", resourceCulture);
            }
        }
        
        public static string res_cand_offline_until {
            get {
                return ResourceManager.GetString("res_cand_offline_until", resourceCulture);
            }
        }
        
        public static string res_cand_ok {
            get {
                return ResourceManager.GetString("res_cand_ok", resourceCulture);
            }
        }
        
        public static string res_cand_OnboardingTitle {
            get {
                return ResourceManager.GetString("res_cand_OnboardingTitle", resourceCulture);
            }
        }
        
        public static string res_cand_oneyearplus {
            get {
                return ResourceManager.GetString("res_cand_oneyearplus", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen_waitmessage {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen_waitmessage", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen1_requestCode {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen1_requestCode", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen1_securitymsg {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen1_securitymsg", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen2_continue {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen2_continue", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen2_emptyBoxError {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen2_emptyBoxError", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen2_entercodeMsg {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen2_entercodeMsg", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen2_resendCode {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen2_resendCode", resourceCulture);
            }
        }
        
        public static string res_cand_OTPscreen2_verify {
            get {
                return ResourceManager.GetString("res_cand_OTPscreen2_verify", resourceCulture);
            }
        }
        
        public static string res_cand_payment_permit_validation {
            get {
                return ResourceManager.GetString("res_cand_payment_permit_validation", resourceCulture);
            }
        }
        
        public static string res_cand_payroll_exempt_info1 {
            get {
                return ResourceManager.GetString("res_cand_payroll_exempt_info1", resourceCulture);
            }
        }
        
        public static string res_cand_payroll_status_ssn {
            get {
                return ResourceManager.GetString("res_cand_payroll_status_ssn", resourceCulture);
            }
        }
        
        public static string res_cand_payrollStatusPage_details_Submitted_main_heading {
            get {
                return ResourceManager.GetString("res_cand_payrollStatusPage_details_Submitted_main_heading", resourceCulture);
            }
        }
        
        public static string res_cand_payrollStatusPage_main_heading {
            get {
                return ResourceManager.GetString("res_cand_payrollStatusPage_main_heading", resourceCulture);
            }
        }
        
        public static string res_cand_payrollStatusPage_percentageLabel {
            get {
                return ResourceManager.GetString("res_cand_payrollStatusPage_percentageLabel", resourceCulture);
            }
        }
        
        public static string res_cand_payrollStatusPage_Submitted_main_heading {
            get {
                return ResourceManager.GetString("res_cand_payrollStatusPage_Submitted_main_heading", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_earnings_tab_header_text {
            get {
                return ResourceManager.GetString("res_cand_payslip_earnings_tab_header_text", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_copy_code_alert_body {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_copy_code_alert_body", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_copy_code_alert_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_copy_code_alert_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_copy_code_button_text {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_copy_code_button_text", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_gold_tier {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_gold_tier", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_green_tier {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_green_tier", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_level_up_label_text {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_level_up_label_text", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_platinum_tier {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_platinum_tier", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah_description {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah_description", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah_points {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah_points", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah_referral {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah_referral", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah_referral_two {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah_referral_two", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_boyaah_total {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_boyaah_total", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_refer_button {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_refer_button", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_refer_more_button {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_refer_more_button", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step1_descr {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step1_descr", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step1_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step1_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step2_descr {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step2_descr", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step2_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step2_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step3_descr {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step3_descr", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_step3_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_step3_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_subtitle {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_subtitle", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_card_title_steps {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_card_title_steps", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_description {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_description", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_refer_friend_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_refer_friend_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_share_code_body {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_share_code_body", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_share_code_button_text {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_share_code_button_text", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_share_code_subject {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_share_code_subject", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_share_code_title {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_share_code_title", resourceCulture);
            }
        }
        
        public static string res_cand_payslip_rewards_tab_header_text {
            get {
                return ResourceManager.GetString("res_cand_payslip_rewards_tab_header_text", resourceCulture);
            }
        }
        
        public static string res_cand_personalDetails_update {
            get {
                return ResourceManager.GetString("res_cand_personalDetails_update", resourceCulture);
            }
        }
        
        public static string res_cand_personalDetailsChange_alertMessage {
            get {
                return ResourceManager.GetString("res_cand_personalDetailsChange_alertMessage", resourceCulture);
            }
        }
        
        public static string res_cand_photo_upload_failed {
            get {
                return ResourceManager.GetString("res_cand_photo_upload_failed", resourceCulture);
            }
        }
        
        public static string res_cand_pincanloc_notpin_message {
            get {
                return ResourceManager.GetString("res_cand_pincanloc_notpin_message", resourceCulture);
            }
        }
        
        public static string res_cand_PincanLocation_NotificationMessage1 {
            get {
                return ResourceManager.GetString("res_cand_PincanLocation_NotificationMessage1", resourceCulture);
            }
        }
        
        public static string res_cand_PincanLocation_NotificationMessage2 {
            get {
                return ResourceManager.GetString("res_cand_PincanLocation_NotificationMessage2", resourceCulture);
            }
        }
        
        public static string res_cand_PincanLocation_NotificationMessage3 {
            get {
                return ResourceManager.GetString("res_cand_PincanLocation_NotificationMessage3", resourceCulture);
            }
        }
        
        public static string res_cand_preQuestionnaire_interviewPreScheduleText {
            get {
                return ResourceManager.GetString("res_cand_preQuestionnaire_interviewPreScheduleText", resourceCulture);
            }
        }
        
        public static string res_cand_processing_date {
            get {
                return ResourceManager.GetString("res_cand_processing_date", resourceCulture);
            }
        }
        
        public static string res_cand_profile_addressSeln_Done {
            get {
                return ResourceManager.GetString("res_cand_profile_addressSeln_Done", resourceCulture);
            }
        }
        
        public static string res_cand_profile_addressSelnAddress_Heading {
            get {
                return ResourceManager.GetString("res_cand_profile_addressSelnAddress_Heading", resourceCulture);
            }
        }
        
        public static string res_cand_profile_adduserdetails_headingLabel {
            get {
                return ResourceManager.GetString("res_cand_profile_adduserdetails_headingLabel", resourceCulture);
            }
        }
        
        public static string res_cand_profile_atleastOne_job {
            get {
                return ResourceManager.GetString("res_cand_profile_atleastOne_job", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_bankAccountOwner {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_bankAccountOwner", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus_divorced {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus_divorced", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus_married {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus_married", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus_marriedFilingSeparately {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus_marriedFilingSeparately", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus_single {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus_single", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_civilStatus_widowed {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_civilStatus_widowed", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_headingLabel {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_headingLabel", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_ibanNumber {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_ibanNumber", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_invalidAccountHolderName {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_invalidAccountHolderName", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_invalidEntry {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_invalidEntry", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_invalidSSN {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_invalidSSN", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_nationality {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_nationality", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_b {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_b", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_c {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_c", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_ch {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_ch", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_g {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_g", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_l {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_l", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_one {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_one", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_three {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_three", resourceCulture);
            }
        }
        
        public static string res_cand_profile_bankAccountDetails_permit_two {
            get {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permit_two", resourceCulture);
            }
        }
    }
}
