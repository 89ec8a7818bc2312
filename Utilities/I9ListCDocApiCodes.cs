namespace DraveRel.Utilities
{
    /// <summary>
    /// Class to hand Lov Codes for List C Doc
    /// </summary>
    public static class I9ListCDocApiCodes
    {
        /// <summary>
        /// Default value for List C Doc
        /// </summary>
        public const string SelectDocPk = "-- Select a Document --";
        /// <summary>
        /// Lov Code for SSN Card - unrestricted
        /// </summary>
        public const string UnrestrictedSSCardPk = "SSN Card - unrestricted";
        /// <summary>
        /// Lov Code for Receipt SSN Card
        /// </summary>
        public const string ReceiptUnrestrictedSSCardPk = "Receipt SSN Card";
        /// <summary>
        /// Lov Code for Form FS-240 Certificate of Report of Birth
        /// </summary>
        public const string FS240CertReportOfBirthPk = "Form FS-240 Certificate of Report of Birth";
        /// <summary>
        /// Lov Code for Form FS-545 Certificate of Report of Birth
        /// </summary>
        public const string FS545CertReportOfBirthPk = "Form FS-545 Certificate of Report of Birth";
        /// <summary>
        /// Lov Code for Form DS-1350  Certificate of Report of Birth
        /// </summary>
        public const string DS1350CertReportOfBirthPk = "Form DS-1350 Certificate of Report of Birth";
        /// <summary>
        /// Lov Code for US Birth Cert. (Orig. or Certified Copy)
        /// </summary>
        public const string BirthCertificatePk = "US Birth Cert. (Orig. or Certified Copy)";
        /// <summary>
        /// Lov Code for Native American Tribal Document
        /// </summary>
        public const string TribalDocPk = "Native American Tribal Document";
        /// <summary>
        /// Lov Code for I-197 US Citizen ID Card
        /// </summary>
        public const string I197Pk = "I-197 US Citizen ID Card";
        /// <summary>
        /// Lov Code for I-179 US Resident ID Card
        /// </summary>
        public const string I179Pk = "I-179 US Resident ID Card";
        /// <summary>
        /// Lov Code for Employment Auth. Document (DHS) List C #7
        /// </summary>
        public const string EmploymentAuthDocListCPk = "Employment Auth. Document (DHS) List C #7";
        /// <summary>
        /// Lov Code for Form N-560 Cert. of US Citizenship
        /// </summary>
        public const string N560CertOfUsCitizenshipPk = "Form N-560 Cert. of US Citizenship";
        /// <summary>
        /// Lov Code for Form N-561 Cert. of US Citizenship
        /// </summary>
        public const string N561CertOfUsCitizenshipPk = "Form N-561 Cert. of US Citizenship";
        /// <summary>
        /// Lov Code for Form N-550 Cert. of Naturalization
        /// </summary>
        public const string N550CertOfUsCitizenshipPk = "Form N-550 Cert. of Naturalization";
        /// <summary>
        /// Lov Code for Form N-570 Cert. of Naturalization
        /// </summary>
        public const string N570CertOfUsCitizenshipPk = "Form N-570 Cert. of Naturalization";
        /// <summary>
        /// This value is identical to I9ListADocApiCodes.RefugeeAsyleeI94Pk. Because it matches the
        /// same text, a comparison against it cannot tell which list the selection came from unless
        /// the list is also known. I9ListBDocApiCodes and I9ListCDocApiCodes share other values as
        /// well, such as SelectDocPk and the tribal document codes.
        /// </summary>
        public const string RefugeeAsyleeI94Pk = "Refugee/Asylee w/I-94 or I-94A";

        /// <summary>
        /// Replacement Birth Certificate
        /// </summary>
        public const string ReceiptReplacementBirthCertificatePk = "Receipt US Birth Cert.";

        /// <summary>
        /// Lov Code for Form I-327 Reentry Permit
        /// </summary>
        public const string I327ReentryPermitPk = "Form I-327 Reentry Permit";
        /// <summary>
        /// Lov Code for Receipt: Replacement Native American tribal document
        /// </summary>
        public const string ReceiptTribalDocPk = "Receipt: Replacement Native American tribal document";
        /// <summary>
        /// Lov Code for Receipt: Replacement Employment Auth. Doc. (DHS)
        /// </summary>
        public const string ReceiptReplacementEmploymentAuthDocPk = "Receipt: Replacement Employment Auth. Doc. (DHS)";
        /// <summary>
        /// Lov Code for Form I-94/I-94A
        /// </summary>
        public const string I94Pk = "Form I-94/I-94A";
        /// <summary>
        /// Lov Code for Form I-765 Approval Notice
        /// </summary>
        public const string I765ApprovalNoticePk = "Form I-765 Approval Notice (I-797 NOA)";
    }
}
