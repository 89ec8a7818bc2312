/*
 * Converts between the title of an extra List A document and its server code through one static
 * map, built when the class is first used. Members pair with codes by name wherever the codes
 * class has a matching constant; the listed pairs cover the other names.
 */
using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Title of a second or third List A document ⇄ the server's code for it.
    /// </summary>
    public class I9ListADocTitleToDocPkConverter
    {
        /// <summary>
        /// Unknown is both the fallback and the partner of the placeholder code, so it converts to
        /// that code and back.
        /// </summary>
        private static readonly ApiCodeMap<I9ListADocTitleEnum> Map = new ApiCodeMap<I9ListADocTitleEnum>(typeof(I9ListADocApiCodes), I9ListADocTitleEnum.Unknown,
            (I9ListADocTitleEnum.Unknown, I9ListADocApiCodes.SelectDocPk),
            (I9ListADocTitleEnum.ListBandCDocs, I9ListADocApiCodes.ListBAndCDocsPk),
            (I9ListADocTitleEnum.I94WithI551OrRefugeeStamp, I9ListADocApiCodes.I94WithI551OrRefugeeStampDoc2Or3Pk),
            (I9ListADocTitleEnum.I797ReceiptNoticeWithExpiredEad, I9ListADocApiCodes.I797ReceiptNoticeWithEadPk),
            (I9ListADocTitleEnum.FsmPassport, I9ListADocApiCodes.FsmPassportI94Pk),
            (I9ListADocTitleEnum.RmiPassport, I9ListADocApiCodes.RmiPassportI94Pk),
            (I9ListADocTitleEnum.ReceiptFsmPassport, I9ListADocApiCodes.ReceiptFsmPassportI94Pk),
            (I9ListADocTitleEnum.ReceiptRmiPassport, I9ListADocApiCodes.ReceiptRmiPassportI94Pk));

        public string Convert(I9ListADocTitleEnum value) => Map.ToCode(value);

        public I9ListADocTitleEnum ConvertBack(string code) => Map.ToValue(code);
    }
}
