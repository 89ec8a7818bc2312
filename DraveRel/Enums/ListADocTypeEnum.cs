/*
 * Kinds of List A document selection, each with a distinct implicit value counting up from zero.
 * ListBAndCDocs is itself a member, at one, right after Unknown.
 */
namespace DraveRel.Enums
{
    public enum ListADocTypeEnum
    {
        Unknown,
        ListBAndCDocs,
        UsPassport,
        UsPassportCard,
        AlienRegReceiptCardI551,
        PermResCardI551,
        ForeignPassportI551Stamp,
        ForeignPassportMriv,
        I94WithI551OrRefugeeStamp,
        ExpiredEadEndorsedI20_180Day,
        EadI766,
        I797ReceiptNoticeWithEad,
        ForeignPassportI94,
        ForeignPassportDS2019I94_J1,
        ForeignPassportI20I94_F1,
        FsmPassportI94,
        RmiPassportI94,
        ForeignPassportI94Indefinite,
        ForeignPassportI94RefugeeAsylee,
        RefugeeAsyleeI94WithPhoto,
        RefugeeAsyleeI94,
        RefugeeAsyleeListBandCDocs,
        /// <summary>
        /// Receipt variants are grouped after the main types rather than placed beside them.
        /// NoDocSelected comes last, unlike Unknown at zero.
        /// </summary>
        ReceiptReplacementPermResCardI551,
        ReceiptReplacementEadI766,
        ReceiptReplacementForeignPassportDS2019I94_J1,
        ReceiptReplacementForeignPassportI20I94_F1,
        ReceiptRmiPassportI94,
        ReceiptFsmPassportI94,
        NoDocSelected
    }
}
