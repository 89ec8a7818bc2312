namespace DraveRel.Utilities
{
    /// <summary>
    /// Class to hand Lov Codes for List B Doc
    /// </summary>
        public static class I9ListBDocApiCodes
        {
            /// <summary>
            /// Default value for List B Doc
            /// </summary>
            public const string SelectDocPk = "-- Select a Document --";
            /// <summary>
            /// Lov Code for US Drivers License
            /// </summary>
            public const string DriversLicensePk = "US Drivers License";
            /// <summary>
            /// Lov Code for ID Card
            /// </summary>
            public const string IdCardPk = "ID Card";
            /// <summary>
            /// Lov Code for US Federal Government ID Card
            /// </summary>
            public const string GovIdPk = "US Federal Government ID Card";
            /// <summary>
            /// Lov Code for School ID Card with Photo
            /// </summary>
            public const string SchoolIdWithPhotoPk = "School ID Card with Photo";
            /// <summary>
            /// Lov Code for Native American Tribal Document
            /// </summary>
            public const string TribalDocPk = "Native American Tribal Document";
            /// <summary>
            /// Lov Code for Voters Registration Card
            /// </summary>
            public const string VotersRegCardPk = "Voters Registration Card";
            /// <summary>
            /// Lov Code for U.S. Military Card
            /// </summary>
            public const string UsMilitaryCardPk = "U.S. Military Card";
            /// <summary>
            /// Lov Code for U.S. Military draft record
            /// </summary>
            public const string UsMilitaryDraftRecordPk = "U.S. Military draft record";
            /// <summary>
            /// Lov Code for Military Dependent ID Card
            /// </summary>
            public const string MilitaryDependentIdCardPk = "Military Dependent ID Card";
            /// <summary>
            /// Lov Code for US Coast Guard Merchant Mariner Card
            /// </summary>
            public const string USCGMerchantMarinerPk = "US Coast Guard Merchant Mariner Card";
            /// <summary>
            /// Lov Code for Canadian Drivers License
            /// </summary>
            public const string CanadianDriversLicensePk = "Canadian Drivers License";

            /// <summary>
            /// Lov Code for Receipt US Drivers License
            /// </summary>
            public const string ReceiptDriversLicensePk = "Receipt US Drivers License";
            /// <summary>
            /// Lov Code for Receipt ID Card
            /// </summary>
            public const string ReceiptIdCardPk = "Receipt ID Card";
            /// <summary>
            /// Lov Code for Receipt US Federal Government ID Card
            /// </summary>
            public const string ReceiptGovIdPk = "Receipt US Federal Government ID Card";
            /// <summary>
            /// Lov Code for Receipt School ID Card w/Photo
            /// </summary>
            public const string ReceiptSchoolIdWithPhotoPk = "Receipt School ID Card w/Photo";
            /// <summary>
            /// Lov Code for Receipt: Replacement Native American tribal document
            /// </summary>
            public const string ReceiptTribalDocPk = "Receipt: Replacement Native American tribal document";
            /// <summary>
            /// Lov Code for Receipt: Replacement Voter reg. card
            /// </summary>
            public const string ReceiptVoterRegCardPk = "Receipt: Replacement Voter reg. card";
            /// <summary>
            /// Lov Code for Receipt: Replacement U.S. Military card
            /// </summary>
            public const string ReceiptUsMilitaryCardPk = "Receipt: Replacement U.S. Military card";
            /// <summary>
            /// Lov Code for Receipt: Replacement U.S. Military draft record
            /// </summary>
            public const string ReceiptUsMilitaryDraftRecordPk = "Receipt: Replacement U.S. Military draft record";
            /// <summary>
            /// Lov Code for Receipt: Replacement U.S. Military dep. Card
            /// </summary>
            public const string ReceiptMilitaryDependentIdCardPk = "Receipt: Replacement U.S. Military dep. Card";
            /// <summary>
            /// Lov Code for Receipt: Replacement Merchant Mariner card
            /// </summary>
            public const string ReceiptUSCGMerchantMarinerPk = "Receipt: Replacement Merchant Mariner card";
            /// <summary>
            /// Lov Code for Receipt: Replacement Canadian DL
            /// </summary>
            public const string ReceiptCanadianDriversLicensePk = "Receipt: Replacement Canadian DL";

        }
}
