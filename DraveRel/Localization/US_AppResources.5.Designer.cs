namespace DraveRel.Localization {
    public partial class US_AppResources {
        
        public static string res_cand_formi9_acceptable_document {
            get {
                return ResourceManager.GetString("res_cand_formi9_acceptable_document", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_document_text {
            get {
                return ResourceManager.GetString("res_cand_formi9_document_text", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_submit_form {
            get {
                return ResourceManager.GetString("res_cand_formi9_submit_form", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk1 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk1", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk1_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk1_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk2 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk2", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk2_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk2_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk3 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk3", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk3_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk3_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk4 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk4", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_perk4_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_perk4_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_benefits_title {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_benefits_title", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_page1_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_page1_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_page2_description {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_page2_description", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_page3_description1 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_page3_description1", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_page3_description2 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_page3_description2", resourceCulture);
            }
        }
        
        public static string res_cand_formi9_tutorial_page3_description3 {
            get {
                return ResourceManager.GetString("res_cand_formi9_tutorial_page3_description3", resourceCulture);
            }
        }
        
        public static string res_cand_formi9Verification_document_extra_validation {
            get {
                return ResourceManager.GetString("res_cand_formi9Verification_document_extra_validation", resourceCulture);
            }
        }
        
        public static string res_cand_formi9Verification_document_heading {
            get {
                return ResourceManager.GetString("res_cand_formi9Verification_document_heading", resourceCulture);
            }
        }
        
        public static string res_cand_formi9Verification_document_validation {
            get {
                return ResourceManager.GetString("res_cand_formi9Verification_document_validation", resourceCulture);
            }
        }
        
        public static string res_cand_formi9Verification_document_zerofile_validation {
            get {
                return ResourceManager.GetString("res_cand_formi9Verification_document_zerofile_validation", resourceCulture);
            }
        }
        
        public static string res_cand_fourth {
            get {
                return ResourceManager.GetString("res_cand_fourth", resourceCulture);
            }
        }
        
        public static string res_cand_help_call_alertcontenttxt {
            get {
                return ResourceManager.GetString("res_cand_help_call_alertcontenttxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_call_alertheadtxt {
            get {
                return ResourceManager.GetString("res_cand_help_call_alertheadtxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_call_supporttxt {
            get {
                return ResourceManager.GetString("res_cand_help_call_supporttxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_email_supporttxt {
            get {
                return ResourceManager.GetString("res_cand_help_email_supporttxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_getbacktxt {
            get {
                return ResourceManager.GetString("res_cand_help_getbacktxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_maintxt {
            get {
                return ResourceManager.GetString("res_cand_help_maintxt", resourceCulture);
            }
        }
        
        public static string res_cand_help_questiontxt {
            get {
                return ResourceManager.GetString("res_cand_help_questiontxt", resourceCulture);
            }
        }
        
        public static string res_cand_hired_joboffer_location_unavailable_msg {
            get {
                return ResourceManager.GetString("res_cand_hired_joboffer_location_unavailable_msg", resourceCulture);
            }
        }
        
        public static string res_cand_homeAddress {
            get {
                return ResourceManager.GetString("res_cand_homeAddress", resourceCulture);
            }
        }
        
        public static string res_cand_homeaddress_errormsg_details_notfilled {
            get {
                return ResourceManager.GetString("res_cand_homeaddress_errormsg_details_notfilled", resourceCulture);
            }
        }
        
        public static string res_cand_how_did_it_go {
            get {
                return ResourceManager.GetString("res_cand_how_did_it_go", resourceCulture);
            }
        }
        
        public static string res_cand_howToEarn {
            get {
                return ResourceManager.GetString("res_cand_howToEarn", resourceCulture);
            }
        }
        
        public static string res_cand_i9_backBtn {
            get {
                return ResourceManager.GetString("res_cand_i9_backBtn", resourceCulture);
            }
        }
        
        public static string res_cand_i9_details_page_head {
            get {
                return ResourceManager.GetString("res_cand_i9_details_page_head", resourceCulture);
            }
        }
        
        public static string res_cand_i9_got_it {
            get {
                return ResourceManager.GetString("res_cand_i9_got_it", resourceCulture);
            }
        }
        
        public static string res_cand_i9_more_info {
            get {
                return ResourceManager.GetString("res_cand_i9_more_info", resourceCulture);
            }
        }
        
        public static string res_cand_i9_status_info_edit_details_Btn {
            get {
                return ResourceManager.GetString("res_cand_i9_status_info_edit_details_Btn", resourceCulture);
            }
        }
        
        public static string res_cand_i9_status_info_to_do_label {
            get {
                return ResourceManager.GetString("res_cand_i9_status_info_to_do_label", resourceCulture);
            }
        }
        
        public static string res_cand_i9_status_info_to_do_section_2_label {
            get {
                return ResourceManager.GetString("res_cand_i9_status_info_to_do_section_2_label", resourceCulture);
            }
        }
        
        public static string res_cand_i9_submit_edited_details_alert {
            get {
                return ResourceManager.GetString("res_cand_i9_submit_edited_details_alert", resourceCulture);
            }
        }
        
        public static string res_cand_i9_submit_edited_details_alert_header {
            get {
                return ResourceManager.GetString("res_cand_i9_submit_edited_details_alert_header", resourceCulture);
            }
        }
        
        public static string res_cand_i9_submitBtn {
            get {
                return ResourceManager.GetString("res_cand_i9_submitBtn", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_details_and_docs_done_description {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_details_and_docs_done_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_details_and_docs_done_here {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_details_and_docs_done_here", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_details_and_docs_done_need_change {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_details_and_docs_done_need_change", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_details_and_docs_done_title {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_details_and_docs_done_title", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_details_and_docs_done_whats_next {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_details_and_docs_done_whats_next", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_step1_description {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_step1_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_step1_title {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_step1_title", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_step2_description {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_step2_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_step2_title {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_step2_title", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_step2_title_description {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_step2_title_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_why_description {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_why_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_why_description_link {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_why_description_link", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_why_description2 {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_why_description2", resourceCulture);
            }
        }
        
        public static string res_cand_i9_tutorial_why_title {
            get {
                return ResourceManager.GetString("res_cand_i9_tutorial_why_title", resourceCulture);
            }
        }
        
        public static string res_cand_i9_verification {
            get {
                return ResourceManager.GetString("res_cand_i9_verification", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_city_placholder {
            get {
                return ResourceManager.GetString("res_cand_i9Form_city_placholder", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_complance_text1_part_one {
            get {
                return ResourceManager.GetString("res_cand_i9Form_complance_text1_part_one", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_complance_text1_part_three {
            get {
                return ResourceManager.GetString("res_cand_i9Form_complance_text1_part_three", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_complance_text2 {
            get {
                return ResourceManager.GetString("res_cand_i9Form_complance_text2", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_complance_text3 {
            get {
                return ResourceManager.GetString("res_cand_i9Form_complance_text3", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_country_form_addmission {
            get {
                return ResourceManager.GetString("res_cand_i9form_country_form_addmission", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_country_issurance {
            get {
                return ResourceManager.GetString("res_cand_i9form_country_issurance", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_edit_address {
            get {
                return ResourceManager.GetString("res_cand_i9form_edit_address", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_edit_personalData {
            get {
                return ResourceManager.GetString("res_cand_i9form_edit_personalData", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_foregin_passport {
            get {
                return ResourceManager.GetString("res_cand_i9form_foregin_passport", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_invalid_dateof_birth {
            get {
                return ResourceManager.GetString("res_cand_i9Form_invalid_dateof_birth", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_invalid_expiry_date {
            get {
                return ResourceManager.GetString("res_cand_i9Form_invalid_expiry_date", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_invalid_phone_number {
            get {
                return ResourceManager.GetString("res_cand_i9Form_invalid_phone_number", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_invalid_state_name {
            get {
                return ResourceManager.GetString("res_cand_i9Form_invalid_state_name", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_middlename_invalid {
            get {
                return ResourceManager.GetString("res_cand_i9Form_middlename_invalid", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_otherName {
            get {
                return ResourceManager.GetString("res_cand_i9Form_otherName", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_pending_verification_text3 {
            get {
                return ResourceManager.GetString("res_cand_i9Form_pending_verification_text3", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_personaldet_middlename {
            get {
                return ResourceManager.GetString("res_cand_i9form_personaldet_middlename", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_description {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_description_botton {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_description_botton", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_heading {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_heading", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_translator_signature {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_translator_signature", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_with_translator {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_with_translator", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_preparer_without_translator {
            get {
                return ResourceManager.GetString("res_cand_i9form_preparer_without_translator", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_security_answer {
            get {
                return ResourceManager.GetString("res_cand_i9form_security_answer", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_security_answer_error_message {
            get {
                return ResourceManager.GetString("res_cand_i9form_security_answer_error_message", resourceCulture);
            }
        }
        
        public static string res_cand_i9form_ssn {
            get {
                return ResourceManager.GetString("res_cand_i9form_ssn", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_state_placholder {
            get {
                return ResourceManager.GetString("res_cand_i9Form_state_placholder", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_street_placholder {
            get {
                return ResourceManager.GetString("res_cand_i9Form_street_placholder", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_tap_more_info {
            get {
                return ResourceManager.GetString("res_cand_i9Form_tap_more_info", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_tap_tutorial {
            get {
                return ResourceManager.GetString("res_cand_i9Form_tap_tutorial", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_view_details {
            get {
                return ResourceManager.GetString("res_cand_i9Form_view_details", resourceCulture);
            }
        }
        
        public static string res_cand_i9Form_zipcode_placholder {
            get {
                return ResourceManager.GetString("res_cand_i9Form_zipcode_placholder", resourceCulture);
            }
        }
        
        public static string res_cand_i9formDetails_agent_name_invalid {
            get {
                return ResourceManager.GetString("res_cand_i9formDetails_agent_name_invalid", resourceCulture);
            }
        }
        
        public static string res_cand_i9formDetails_document_ListA {
            get {
                return ResourceManager.GetString("res_cand_i9formDetails_document_ListA", resourceCulture);
            }
        }
        
        public static string res_cand_i9formDetails_document_ListB {
            get {
                return ResourceManager.GetString("res_cand_i9formDetails_document_ListB", resourceCulture);
            }
        }
        
        public static string res_cand_i9formDetails_document_ListC {
            get {
                return ResourceManager.GetString("res_cand_i9formDetails_document_ListC", resourceCulture);
            }
        }
        
        public static string res_cand_i9formDetails_document_text {
            get {
                return ResourceManager.GetString("res_cand_i9formDetails_document_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification {
            get {
                return ResourceManager.GetString("res_cand_i9Verification", resourceCulture);
            }
        }
        
        public static string res_cand_i9verification_Alien_reg_number {
            get {
                return ResourceManager.GetString("res_cand_i9verification_Alien_reg_number", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification_attestation_description {
            get {
                return ResourceManager.GetString("res_cand_i9Verification_attestation_description", resourceCulture);
            }
        }
        
        public static string res_cand_i9verification_authorization_doc {
            get {
                return ResourceManager.GetString("res_cand_i9verification_authorization_doc", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification_document_descriptionText1 {
            get {
                return ResourceManager.GetString("res_cand_i9Verification_document_descriptionText1", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification_document_descriptionText2 {
            get {
                return ResourceManager.GetString("res_cand_i9Verification_document_descriptionText2", resourceCulture);
            }
        }
        
        public static string res_cand_i9verification_expiry_date {
            get {
                return ResourceManager.GetString("res_cand_i9verification_expiry_date", resourceCulture);
            }
        }
        
        public static string res_cand_i9verification_residence {
            get {
                return ResourceManager.GetString("res_cand_i9verification_residence", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification_usPassport_error {
            get {
                return ResourceManager.GetString("res_cand_i9Verification_usPassport_error", resourceCulture);
            }
        }
        
        public static string res_cand_i9Verification_usPassport_upload_title {
            get {
                return ResourceManager.GetString("res_cand_i9Verification_usPassport_upload_title", resourceCulture);
            }
        }
        
        public static string res_cand_i9verification_zip_code {
            get {
                return ResourceManager.GetString("res_cand_i9verification_zip_code", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_Address_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_Address_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_AddressTitle {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_AddressTitle", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_AgentFirstName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_AgentFirstName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_AgentLastName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_AgentLastName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_AgentOtherName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_AgentOtherName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_Apt_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_Apt_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_attestation_info {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_attestation_info", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_CandidateFirstName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_CandidateFirstName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_CandidateLastName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_CandidateLastName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_CandidateOtherName {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_CandidateOtherName", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_city {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_city", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_City_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_City_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_email {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_email", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_identity_edit_heading {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_identity_edit_heading", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_identity_heading {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_identity_heading", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_identity_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_identity_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_InsideOfLastPageOfPassport_UploadAPhoto {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_InsideOfLastPageOfPassport_UploadAPhoto", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_InsideOfPassport {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_InsideOfPassport", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_InsideOfPassport_UploadAPhoto {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_InsideOfPassport_UploadAPhoto", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_LastPageOfPassport {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_LastPageOfPassport", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_mobile {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_mobile", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_seeinfo_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_seeinfo_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_ssn_heading {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_ssn_heading", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_state {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_state", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_State_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_State_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_uploadDocument {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_uploadDocument", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_uploadDocument_uploadedDocumentLabel {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_uploadDocument_uploadedDocumentLabel", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationForm_ZIP_text {
            get {
                return ResourceManager.GetString("res_cand_i9verificationForm_ZIP_text", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationFormDocumentSelectionListB_Label {
            get {
                return ResourceManager.GetString("res_cand_i9verificationFormDocumentSelectionListB_Label", resourceCulture);
            }
        }
        
        public static string res_cand_i9verificationFormDocumentSelectionListC_Label {
            get {
                return ResourceManager.GetString("res_cand_i9verificationFormDocumentSelectionListC_Label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_appointment_label {
            get {
                return ResourceManager.GetString("res_cand_interview_appointment_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_attend_label {
            get {
                return ResourceManager.GetString("res_cand_interview_attend_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_call_number {
            get {
                return ResourceManager.GetString("res_cand_interview_call_number", resourceCulture);
            }
        }
        
        public static string res_cand_interview_call_you {
            get {
                return ResourceManager.GetString("res_cand_interview_call_you", resourceCulture);
            }
        }
        
        public static string res_cand_interview_chat_with_you {
            get {
                return ResourceManager.GetString("res_cand_interview_chat_with_you", resourceCulture);
            }
        }
        
        public static string res_cand_interview_choose_a_day {
            get {
                return ResourceManager.GetString("res_cand_interview_choose_a_day", resourceCulture);
            }
        }
        
        public static string res_cand_interview_choose_a_time {
            get {
                return ResourceManager.GetString("res_cand_interview_choose_a_time", resourceCulture);
            }
        }
        
        public static string res_cand_interview_confirm_header {
            get {
                return ResourceManager.GetString("res_cand_interview_confirm_header", resourceCulture);
            }
        }
        
        public static string res_cand_interview_description {
            get {
                return ResourceManager.GetString("res_cand_interview_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_header {
            get {
                return ResourceManager.GetString("res_cand_interview_header", resourceCulture);
            }
        }
        
        public static string res_cand_interview_here_date {
            get {
                return ResourceManager.GetString("res_cand_interview_here_date", resourceCulture);
            }
        }
        
        public static string res_cand_interview_pick_a_day {
            get {
                return ResourceManager.GetString("res_cand_interview_pick_a_day", resourceCulture);
            }
        }
        
        public static string res_cand_interview_Questionare_submitted {
            get {
                return ResourceManager.GetString("res_cand_interview_Questionare_submitted", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_flow_title {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_flow_title", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_got_it_label {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_got_it_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_label_text {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_label_text", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item1 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item1", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item1_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item1_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item1_link {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item1_link", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item2 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item2", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item2_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item2_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item3 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item3", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_item3_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_item3_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_last_step_title {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_last_step_title", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_next_label {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_next_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submit_summary_submit_label {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submit_summary_submit_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submit_summary_thank_you_label {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submit_summary_thank_you_label", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step1_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step1_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step1_subtitle {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step1_subtitle", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step1_title {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step1_title", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_title {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_title", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait1 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait1", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait1_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait1_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait2 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait2", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait2_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait2_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait3 {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait3", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_submitted_step2_wait3_description {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_submitted_step2_wait3_description", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_thankyou_description_text {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_thankyou_description_text", resourceCulture);
            }
        }
        
        public static string res_cand_interview_questionnaire_thankyou_description_text_checkout_jobs {
            get {
                return ResourceManager.GetString("res_cand_interview_questionnaire_thankyou_description_text_checkout_jobs", resourceCulture);
            }
        }
    }
}
