/*
 * Defines the List B document types as plain members numbered 0 to 24, followed by alternate names
 * that reuse existing numbers. Most plain members have a receipt counterpart, and the alternate
 * names map to either kind.
 */
namespace DraveRel.Enums
{
    /// <summary>
    /// Each receipt variant follows the plain ones; DocNumberOnly is last, and implicit numbering
    /// means order matters.
    /// </summary>
    public enum ListBDocTypeEnum
    {
        Unknown,
        DriversLicense,
        IdCard,
        GovId,
        SchoolIdWithPhoto,
        TribalDoc,
        VoterRegCard,
        UsMilitaryCard,
        UsMilitaryDraftRecord,
        MilitaryDependentIdCard,
        USCGMerchantMariner,
        CanadianDriversLicense,
        /// <summary>
        /// Each receipt sits eleven places after its plain counterpart; for example, DriversLicense
        /// is 1 and ReceiptDriversLicense is 12, and CanadianDriversLicense is 11 and
        /// ReceiptCanadianDriversLicense is 22.
        /// </summary>
        ReceiptDriversLicense,
        ReceiptIdCard,
        ReceiptGovId,
        ReceiptSchoolIdWithPhoto,
        ReceiptTribalDoc,
        ReceiptVoterRegCard,
        ReceiptUsMilitaryCard,
        ReceiptUsMilitaryDraftRecord,
        ReceiptMilitaryDependentIdCard,
        ReceiptUSCGMerchantMariner,
        ReceiptCanadianDriversLicense,
        DocNumberOnly,
        NoDocSelected,
        /// <summary>
        /// These explicit assignments reuse an existing value and add no new numbers, so ToString
        /// on a shared value may return either name.
        /// </summary>
        GovIdCard = GovId,
        ReceiptGovIdCard = ReceiptGovId,
        MilitaryUsDependentCard = MilitaryDependentIdCard,
        ReceiptMilitaryMemberIdOrDependentCard = ReceiptMilitaryDependentIdCard,
        ReceiptMilitaryMemberCard = ReceiptUsMilitaryCard,
        ReceiptMilitaryMemberDraftRecord = ReceiptUsMilitaryDraftRecord,
        UscgMerchantMariner = USCGMerchantMariner,
        ReceiptUscgMerchantMariner = ReceiptUSCGMerchantMariner,
        RecieptCanadianDriversLicense = ReceiptCanadianDriversLicense
    }
}
