/*
 * Titles a List A document can carry, with implicit values counting up from Unknown at zero;
 * ListBandCDocs and DocNumberOnly close the list. Receipt titles such as ReceiptReplacementEadI766
 * are separate members beside their base titles.
 */
namespace DraveRel.Enums
{
    public enum I9ListADocTitleEnum
    {
        Unknown,
        UsPassport,
        UsPassportCard,
        AlienRegReceiptCardI551,
        PermResCardI551, 
        ReceiptReplacementPermResCardI551,
        ForeignPassport, 
        ReceiptForeignPassport, 
        TemporaryI551Stamp,
        Mriv,
        I94WithI551OrRefugeeStamp, 
        ExpiredEadEndorsedI20_180Day,
        EadI766,
        ReceiptReplacementEadI766,
        I797ReceiptNoticeWithExpiredEad, 
        FormI94OrI94A, 
        FormI94OrI94ACondensed,
        Ds2019,
        FormI20, 
        FsmPassport,
        ReceiptFsmPassport,
        RmiPassport,
        ReceiptRmiPassport,
        RefugeeAsyleeI94WithPhoto,
        RefugeeAsyleeI94,
        ListBandCDocs,
        DocNumberOnly
    }
}
