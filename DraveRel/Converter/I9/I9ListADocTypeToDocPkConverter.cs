using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// List A document type ⇄ the server's document code (I9ListADocApiCodes); a code it
    /// does not know, like the "select a document" placeholder, gives NoDocSelected.
    /// </summary>
    public class I9ListADocTypeToDocPkConverter
    {
        private static readonly ApiCodeMap<ListADocTypeEnum> Map = new ApiCodeMap<ListADocTypeEnum>(typeof(I9ListADocApiCodes), ListADocTypeEnum.NoDocSelected,
            (ListADocTypeEnum.NoDocSelected, I9ListADocApiCodes.SelectDocPk),
            (ListADocTypeEnum.Unknown, I9ListADocApiCodes.SelectDocPk));

        public string Convert(ListADocTypeEnum value) => Map.ToCode(value);

        public ListADocTypeEnum ConvertBack(string code) => Map.ToValue(code);
    }
}
