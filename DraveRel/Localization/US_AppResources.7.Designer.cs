using System.Resources;

namespace DraveRel.Localization
{
    public partial class US_AppResources
    {
        public static string res_cand_profile_bankAccountDetails_permitExpiry
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_permitExpiry", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_pickerSelect
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_pickerSelect", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_savebtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_savebtn", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_savebtn1
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_savebtn1", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_socialSecurityNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_socialSecurityNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validCivilStatus
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validCivilStatus", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validDetails
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validDetails", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validIbanNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validIbanNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validIbanNumber_DE
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validIbanNumber_DE", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validNationality
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validNationality", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validPermit
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validPermit", resourceCulture);
            }
        }

        public static string res_cand_profile_bankAccountDetails_validSSN
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_bankAccountDetails_validSSN", resourceCulture);
            }
        }

        public static string res_cand_profile_billingAddress_cityvalidationerror
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_billingAddress_cityvalidationerror", resourceCulture);
            }
        }

        public static string res_cand_profile_billingAddress_countryvalidationerror
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_billingAddress_countryvalidationerror", resourceCulture);
            }
        }

        public static string res_cand_profile_billingAddress_streetvalidationerror
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_billingAddress_streetvalidationerror", resourceCulture);
            }
        }

        public static string res_cand_profile_changePassword_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_changePassword_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_changePassword_newPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_changePassword_newPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_changePassword_oldPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_changePassword_oldPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_changePassword_reconfirmPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_changePassword_reconfirmPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_changePassword_submitLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_changePassword_submitLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_cmpnyAddress_nextbtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_cmpnyAddress_nextbtn", resourceCulture);
            }
        }

        public static string res_cand_profile_createnewvideo
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createnewvideo", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_cityLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_cityLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_createLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_createLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_dobLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_dobLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_firstNameLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_firstNameLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_genderLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_genderLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_homeAddressLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_homeAddressLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_lastNameLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_lastNameLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_mobileNumberLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_mobileNumberLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_nextBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_nextBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_createprofile_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createprofile_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_createvideo
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createvideo", resourceCulture);
            }
        }

        public static string res_cand_profile_createVideoIntro
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_createVideoIntro", resourceCulture);
            }
        }

        public static string res_cand_profile_deeplinkforgetpassword_deeplink_notreceived_msg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_deeplinkforgetpassword_deeplink_notreceived_msg", resourceCulture);
            }
        }

        public static string res_cand_profile_deeplinkforgetpassword_emailentry
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_deeplinkforgetpassword_emailentry", resourceCulture);
            }
        }

        public static string res_cand_profile_deeplinkforgetpassword_emaillabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_deeplinkforgetpassword_emaillabel", resourceCulture);
            }
        }

        public static string res_cand_profile_deeplinkforgetpassword_maainheadng
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_deeplinkforgetpassword_maainheadng", resourceCulture);
            }
        }

        public static string res_cand_profile_deeplinkforgetpassword_sendlink_btn_text
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_deeplinkforgetpassword_sendlink_btn_text", resourceCulture);
            }
        }

        public static string res_cand_profile_Diploma
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_Diploma", resourceCulture);
            }
        }

        public static string res_cand_profile_directdeposit_description
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directdeposit_description", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositcardHeading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositcardHeading", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_accountNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_accountNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_accountType
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_accountType", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_accountType1
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_accountType1", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_accountType2
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_accountType2", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_approveButton
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_approveButton", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_bank
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_bank", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_reEnter_accountNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_reEnter_accountNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_reEnter_routingNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_reEnter_routingNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_directDepositSubmission_routingNumber
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_directDepositSubmission_routingNumber", resourceCulture);
            }
        }

        public static string res_cand_profile_donotHaveDirectDepositSubmissionText
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_donotHaveDirectDepositSubmissionText", resourceCulture);
            }
        }

        public static string res_cand_profile_EditVideoIntro
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_EditVideoIntro", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_exp
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_exp", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_lessthanayear
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_lessthanayear", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_next
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_next", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_none
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_none", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_oneyearplus
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_oneyearplus", resourceCulture);
            }
        }

        public static string res_cand_Profile_Exp_threeyearplus
        {
            get
            {
                return ResourceManager.GetString("res_cand_Profile_Exp_threeyearplus", resourceCulture);
            }
        }

        public static string res_cand_profile_federal_allowances_heading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_federal_allowances_heading", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_confirmNewPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_confirmNewPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_dobLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_dobLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_emailLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_emailLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_newPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_newPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_phoneNoLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_phoneNoLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgetPassword_submitLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgetPassword_submitLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_forgotpwd_1
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgotpwd_1", resourceCulture);
            }
        }

        public static string res_cand_profile_forgotpwd_2
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_forgotpwd_2", resourceCulture);
            }
        }

        public static string res_cand_profile_invalidpwd
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_invalidpwd", resourceCulture);
            }
        }

        public static string res_cand_profile_invalidpwdlen
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_invalidpwdlen", resourceCulture);
            }
        }

        public static string res_cand_profile_joboffers
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_joboffers", resourceCulture);
            }
        }

        public static string res_cand_profile_moneyNetworkServiceSelectText
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_moneyNetworkServiceSelectText", resourceCulture);
            }
        }

        public static string res_cand_profile_moneyNetworkServiceSubmission_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_moneyNetworkServiceSubmission_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_nojobs
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_nojobs", resourceCulture);
            }
        }

        public static string res_cand_profile_PaymentPreferenceBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_PaymentPreferenceBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_PaymentPreferenceHeading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_PaymentPreferenceHeading", resourceCulture);
            }
        }

        public static string res_cand_profile_PaymetPreference
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_PaymetPreference", resourceCulture);
            }
        }

        public static string res_cand_profile_PaymetPreferenceDescription
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_PaymetPreferenceDescription", resourceCulture);
            }
        }

        public static string res_cand_profile_payroll_description
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_payroll_description", resourceCulture);
            }
        }

        public static string res_cand_profile_payrollcard_heading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_payrollcard_heading", resourceCulture);
            }
        }

        public static string res_cand_profile_pendingsubmission
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_pendingsubmission", resourceCulture);
            }
        }

        public static string res_cand_profile_personaldetails_errormsg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_personaldetails_errormsg", resourceCulture);
            }
        }

        public static string res_cand_profile_pinCanLocation_placeholderText
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_pinCanLocation_placeholderText", resourceCulture);
            }
        }

        public static string res_cand_profile_pinCanLocation_saveLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_pinCanLocation_saveLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_resetlinkforgetpassword_confirmpassword_label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_resetlinkforgetpassword_confirmpassword_label", resourceCulture);
            }
        }

        public static string res_cand_profile_resetlinkforgetpassword_newpassword_label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_resetlinkforgetpassword_newpassword_label", resourceCulture);
            }
        }

        public static string res_cand_profile_SelectCountry_heading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_SelectCountry_heading", resourceCulture);
            }
        }

        public static string res_cand_profile_SelectPayment
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_SelectPayment", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_confirmPwdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_confirmPwdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_emailLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_emailLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_forgotPwdBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_forgotPwdBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_logInLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_logInLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_pwdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_pwdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_signUpBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_signUpBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_signup_signupLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_signup_signupLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_ssndob_description
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_ssndob_description", resourceCulture);
            }
        }

        public static string res_cand_profile_ssndobcard_heading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_ssndobcard_heading", resourceCulture);
            }
        }

        public static string res_cand_profile_ssndobsubmission
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_ssndobsubmission", resourceCulture);
            }
        }

        public static string res_cand_profile_state_exempt
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_state_exempt", resourceCulture);
            }
        }

        public static string res_cand_profile_state_submission_heading
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_state_submission_heading", resourceCulture);
            }
        }

        public static string res_cand_profile_swissPassport
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_swissPassport", resourceCulture);
            }
        }

        public static string res_cand_profile_updatePassword_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_updatePassword_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_updatePassword_newPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_updatePassword_newPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_updatePassword_reconfirmPswdLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_updatePassword_reconfirmPswdLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_updatePassword_submitLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_updatePassword_submitLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_FileTypeNotSupported
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_FileTypeNotSupported", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_FromCloud
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_FromCloud", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_HeadingCurriculumLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_HeadingCurriculumLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_HeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_HeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_iCloudNA
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_iCloudNA", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_iCloudSettingsApp
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_iCloudSettingsApp", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_PDFFromCloud
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_PDFFromCloud", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_saveButtonLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_saveButtonLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_uploadCVHeader
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_uploadCVHeader", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_uploadCVLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_uploadCVLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_uploadedCVLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_uploadedCVLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadCV_yellowAlertLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadCV_yellowAlertLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_certificates
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_certificates", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_info1Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_info1Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_info4Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_info4Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_info5Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_info5Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_info6Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_info6Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_selectmsg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_selectmsg", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_submitBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_submitBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_successmsg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_successmsg", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_upload2Btn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_upload2Btn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadDiploma_uploadBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadDiploma_uploadBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_info1Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_info1Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_info3Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_info3Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_info4Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_info4Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_info5Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_info5Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadid_scandocument
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadid_scandocument", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadid_scandocumenterrormessage
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadid_scandocumenterrormessage", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_selectmsg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_selectmsg", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_submitBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_submitBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_successmsg
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_successmsg", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_upload2Btn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_upload2Btn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_uploadAnother
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_uploadAnother", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadID_uploadBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadID_uploadBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadIDcard
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadIDcard", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_info1Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_info1Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_info2Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_info2Label", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_skipBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_skipBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_subHeadingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_submitBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_submitBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_tcBanner
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_tcBanner", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_tcPopup
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_tcPopup", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_uploadBtn
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_uploadBtn", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_uploadfailed
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_uploadfailed", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadPhoto_withoutPhoto
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadPhoto_withoutPhoto", resourceCulture);
            }
        }

        public static string res_cand_profile_uploadYourcard
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_uploadYourcard", resourceCulture);
            }
        }

        public static string res_cand_profile_Video
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_Video", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_headingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_headingLabel", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_info1Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_info1Label", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_info2Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_info2Label", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_info3Label
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_info3Label", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_loadinglabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_loadinglabel", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_loadingwithaccind
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_loadingwithaccind", resourceCulture);
            }
        }

        public static string res_cand_profile_videointroduction_subHeadingLabel
        {
            get
            {
                return ResourceManager.GetString("res_cand_profile_videointroduction_subHeadingLabel", resourceCulture);
            }
        }
    }
}
