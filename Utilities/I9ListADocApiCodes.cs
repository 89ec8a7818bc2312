namespace DraveRel.Utilities
{
    /// <summary>
    /// Class to hand Lov Codes for List A Doc from API
    /// </summary>
    public static class I9ListADocApiCodes
    {
        /// <summary>
        /// Default value for List A Docs
        /// </summary>
        public const string SelectDocPk = "-- Select a Document --";
        /// <summary>
        /// Lov Code for List Bc Documents
        /// </summary>
        public const string ListBAndCDocsPk = "List B, C Documents";
        /// <summary>
        /// Lov Code for US Passport
        /// </summary>
        public const string UsPassportPk = "US Passport";
        /// <summary>
        /// Lov Code for US Passport Card
        /// </summary>
        public const string UsPassportCardPk = "US Passport Card";

        /// <summary>
        /// Lov Code for I-551 (Alien Registration Receipt Card)
        /// </summary>
        public const string AlienRegReceiptCardI551Pk = "I-551 (Alien Registration Receipt Card)";

        /// <summary>
        /// Lov Code for I-551 (Permanent Res Card)
        /// </summary>
        public const string PermResCardI551Pk = "I-551 (Permanent Res Card)";

        /// <summary>
        /// Lov Code for For Passport w/I-551 stamp
        /// </summary>
        public const string ForeignPassportI551StampPk = "For Psspt w/I-551 stamp";

        /// <summary>
        /// Lov Code for For Passport w/MRIV
        /// </summary>
        public const string ForeignPassportMrivPk = "For Psspt w/MRIV";

        /// <summary>
        /// Lov Code for I-94 w/I-551 or Refugee Stamp
        /// </summary>
        public const string I94WithI551OrRefugeeStampPk = "I-94 w/I-551 or Refugee Stamp";

        /// <summary>
        /// Lov Code for Expired EAD with Endorsed I-20 (STEM Ext) 180 Day
        /// </summary>
        public const string ExpiredEadEndorsedI20_180DayPk = "Expired EAD with Endorsed I-20 (STEM Ext) 180 Day";

        /// <summary>
        /// Lov Code for I-766 (Emp Auth Doc)
        /// </summary>
        public const string EadI766Pk = "I-766 (Emp Auth Doc)";

        /// <summary>
        /// Lov Code for Expired EAD and Form I–797C (Receipt Notice)
        /// </summary>
        public const string I797ReceiptNoticeWithEadPk = "Expired EAD and Form I–797C (Receipt Notice)";

        /// <summary>
        /// Lov Code for For Passport w/I-94 or I-94A
        /// </summary>
        public const string ForeignPassportI94Pk = "For Passport w/I-94 or I-94A";

        /// <summary>
        /// Lov Code for For Passport w/DS-2019 & I-94 or I-94A(J1)
        /// </summary>
        public const string ForeignPassportDS2019I94_J1Pk = "For Psspt w/DS-2019 & I-94 or I-94A(J1)";

        /// <summary>
        /// Lov Code for For Passport w/I-20 & I-94 or I-94A(F1)
        /// </summary>
        public const string ForeignPassportI20I94_F1Pk = "For Psspt w/I-20 & I-94 or I-94A(F1)";

        /// <summary>
        /// Lov Code for For Psspt w/I-94 or I-94A (FSM)
        /// </summary>
        public const string FsmPassportI94Pk = "For Psspt w/I-94 or I-94A (FSM)";
        /// <summary>
        /// Lov Code for For Psspt w/I-94 or I-94A (RMI)
        /// </summary>
        public const string RmiPassportI94Pk = "For Psspt w/I-94 or I-94A (RMI)";

        /// <summary>
        /// Lov Code for For Passport w/I-94 or I-94A (Indefinite)
        /// </summary>
        public const string ForeignPassportI94IndefinitePk = "For Psspt w/I-94 or I-94A (Indefinite)";

        /// <summary>
        /// Lov Code for For Passport w/I-94 or I-94A (Refugee/Asylee)
        /// </summary>
        public const string ForeignPassportI94RefugeeAsyleePk = "For Psspt w/I-94 or I-94A (Refugee/Asylee)";

        /// <summary>
        /// Lov Code for Refugee/Asylee w/I-94 or I-94A w/Photo
        /// </summary>
        public const string RefugeeAsyleeI94WithPhotoPk = "Refugee/Asylee w/I-94 or I-94A w/Photo";

        /// <summary>
        /// Lov Code for Refugee/Asylee w/I-94 or I-94A
        /// </summary>
        public const string RefugeeAsyleeI94Pk = "Refugee/Asylee w/I-94 or I-94A";

        /// <summary>
        /// Lov Code for Refugee/Asylee w/List B and C Documents
        /// </summary>
        public const string RefugeeAsyleeListBandCDocsPk = "Refugee/Asylee w/List B and C Documents";

        /// <summary>
        /// Lov Code for Receipt I-551 (Perm Res Card)
        /// </summary>
        public const string ReceiptReplacementPermResCardI551Pk = "Receipt I-551 (Perm Res Card)";

        /// <summary>
        /// Lov Code for Receipt I-766 (Emp Auth Doc)
        /// </summary>
        public const string ReceiptReplacementEadI766Pk = "Receipt I-766 (Emp Auth Doc)";

        /// <summary>
        /// Lov Code for Receipt For Psspt w/DS-2019 & I-94 or I-94A(J1)
        /// </summary>
        public const string ReceiptReplacementForeignPassportDS2019I94_J1Pk = "Receipt: For Psspt w/DS-2019 & I-94 or I-94A(J1)";

        /// <summary>
        /// Lov Code for Receipt For Psspt w/I-20 & I-94 or I-94A(F1)
        /// </summary>
        public const string ReceiptReplacementForeignPassportI20I94_F1Pk = "Receipt: For Psspt w/I-20 & I-94 or I-94A(F1)";

        /// <summary>
        /// This value is written out in full ("RMI Passport with Form I-94"), while
        /// RmiPassportI94Pk above uses the short "For Psspt w/... (RMI)" form. The two are distinct
        /// codes, so code that matches one never matches the other.
        /// </summary>
        public const string ReceiptRmiPassportI94Pk = "Receipt: RMI Passport with Form I-94";

        /// <summary>
        /// This value is written out in full ("FSM Passport with Form I-94"), while
        /// FsmPassportI94Pk above uses the short "For Psspt w/... (FSM)" form. Any comparison must
        /// use the exact text.
        /// </summary>
        public const string ReceiptFsmPassportI94Pk = "Receipt: FSM Passport with Form I-94";

        /// <summary>
        /// Lov Code for Form I-94/I-94A
        /// </summary>
        public const string FormI94OrI94APk = "Form I-94/I-94A";

        /// <summary>
        /// Lov Code for Form DS-2019
        /// </summary>
        public const string Ds2019Pk = "Form DS-2019";

        /// <summary>
        /// Lov Code for Form I-20
        /// </summary>
        public const string FormI20Pk = "Form I-20";

        /// <summary>
        /// Lov Code for MRIV
        /// </summary>
        public const string MrivPk = "MRIV";

        /// <summary>
        /// Lov Code for Temporary I-551 Stamp
        /// </summary>
        public const string TemporaryI551StampPk = "Temporary I-551 Stamp";

        /// <summary>
        /// Lov Code for I-551 stamp
        /// </summary>
        public const string I94WithI551OrRefugeeStampDoc2Or3Pk = "I-551 stamp";
    }
}
