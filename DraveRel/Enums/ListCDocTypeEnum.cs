/*
 * Defines the List C document types, numbered by position from 0 to 26. These are followed by
 * alternate names that repeat earlier values.
 */
namespace DraveRel.Enums
{
    /// <summary>
    /// Implicit numbering by position; DocNumberOnly is last, so items placed before it renumber
    /// it.
    /// </summary>
    public enum ListCDocTypeEnum
    {
        Unknown,
        UnrestrictedSSCard,
        ReceiptUnrestrictedSSCard,
        FS240CertReportOfBirth,
        FS545CertReportOfBirth,
        DS1350CertReportOfBirth,
        BirthCertificate,
        TribalDoc,
        I197,
        I179,
        EmploymentAuthDocListC, 
        N560CertOfUsCitizenship,
        N561CertOfUsCitizenship,
        N550CertOfUsCitizenship,
        N570CertOfUsCitizenship,
        RefugeeAsyleeI94,
        ReceiptReplacementBirthCertificate,
        I327ReentryPermit,
        ReceiptTribalDoc,
        ReceiptReplacementEmploymentAuthDoc,
        I94,
        I765ApprovalNotice,
        DocNumberOnly,
        NoDocSelected,
        /// <summary>
        /// These three follow NoDocSelected and take the values 24, 25 and 26. Any member inserted
        /// earlier shifts them as well as DocNumberOnly.
        /// </summary>
        I185CanadianAmericanIndControlledBorderCrossingCard,
        I94RInitialRefugeeTravelDoc,
        I571RefugeeTravelDoc,
        /// <summary>
        /// Aliases add no numbers; for example, UnrestrictedSsCard and UnrestrictedSSCard are both
        /// 1.
        /// </summary>
        UnrestrictedSsCard = UnrestrictedSSCard,
        ReceiptUnrestrictedSsCard = ReceiptUnrestrictedSSCard,
        FS240ReportOfBirthOfCitizen = FS240CertReportOfBirth,
        I197UnitedStatesCitizenIdCard = I197
    }
}
