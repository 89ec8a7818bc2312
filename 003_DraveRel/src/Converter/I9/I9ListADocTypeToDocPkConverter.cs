using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// List A document type ⇄ the server's document code (I9ListADocApiCodes).
    /// </summary>
    public class I9ListADocTypeToDocPkConverter
    {
        private static readonly ApiCodeMap<ListADocTypeEnum> Map = new ApiCodeMap<ListADocTypeEnum>(typeof(I9ListADocApiCodes),
            (ListADocTypeEnum.Unknown, I9ListADocApiCodes.SelectDocPk));

        public string Convert(ListADocTypeEnum value) => Map.ToCode(value);

        public ListADocTypeEnum ConvertBack(string code) => Map.ToValue(code);
    }
}
