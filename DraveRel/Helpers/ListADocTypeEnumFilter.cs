/*
 * Maps a declared citizenship status to the List A document types that may be offered for it, in a
 * fixed display order. Each call builds a new list, so callers may change it freely. Any
 * citizenship value not handled below produces an empty list.
 */
using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.Helpers
{
    public static class ListADocTypeEnumFilter
    {
        public static IList<ListADocTypeEnum> Filter(CitizenshipEnum declaredCitizenship)
        {
            var result = new List<ListADocTypeEnum>();

            // Values with no case fall through and return the empty list.
            switch (declaredCitizenship)
            {
                // Both statuses share the same two passport-based choices.
                case CitizenshipEnum.UsCitizen:
                case CitizenshipEnum.NonCitizenNational:
                    result.Add(ListADocTypeEnum.UsPassport);
                    result.Add(ListADocTypeEnum.UsPassportCard);
                    break;
                // Permanent residents get five choices, each tied to I-551 evidence or to a
                // foreign passport or I-94 form.
                case CitizenshipEnum.PermanentResident:
                    result.Add(ListADocTypeEnum.AlienRegReceiptCardI551);
                    result.Add(ListADocTypeEnum.PermResCardI551);
                    result.Add(ListADocTypeEnum.ForeignPassportI551Stamp);
                    result.Add(ListADocTypeEnum.ForeignPassportMriv);
                    result.Add(ListADocTypeEnum.I94WithI551OrRefugeeStamp);
                    break;
                // The broadest group, with nineteen choices. These include employment
                // authorization documents, passport and I-94 combinations, refugee or asylee
                // records, and receipts for replacement documents.
                case CitizenshipEnum.AlienAuthorizedToWork:
                    result.Add(ListADocTypeEnum.ExpiredEadEndorsedI20_180Day);
                    result.Add(ListADocTypeEnum.EadI766);
                    result.Add(ListADocTypeEnum.I797ReceiptNoticeWithEad);
                    result.Add(ListADocTypeEnum.ForeignPassportI94);
                    result.Add(ListADocTypeEnum.ForeignPassportDS2019I94_J1);
                    result.Add(ListADocTypeEnum.ForeignPassportI20I94_F1);
                    result.Add(ListADocTypeEnum.FsmPassportI94);
                    result.Add(ListADocTypeEnum.RmiPassportI94);
                    result.Add(ListADocTypeEnum.ForeignPassportI94Indefinite);
                    result.Add(ListADocTypeEnum.ForeignPassportI94RefugeeAsylee);
                    result.Add(ListADocTypeEnum.RefugeeAsyleeI94WithPhoto);
                    result.Add(ListADocTypeEnum.RefugeeAsyleeI94);
                    result.Add(ListADocTypeEnum.RefugeeAsyleeListBandCDocs);
                    result.Add(ListADocTypeEnum.ReceiptReplacementPermResCardI551);
                    result.Add(ListADocTypeEnum.ReceiptReplacementEadI766);
                    result.Add(ListADocTypeEnum.ReceiptReplacementForeignPassportDS2019I94_J1);
                    result.Add(ListADocTypeEnum.ReceiptReplacementForeignPassportI20I94_F1);
                    result.Add(ListADocTypeEnum.ReceiptRmiPassportI94);
                    result.Add(ListADocTypeEnum.ReceiptFsmPassportI94);
                    break;
            }

            return result;
        }
    }
}
