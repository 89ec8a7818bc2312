using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// List C document type ⇄ the server's document code (I9ListCDocApiCodes); a code it
    /// does not know, like the "select a document" placeholder, gives NoDocSelected.
    /// </summary>
    public class I9ListCDocTypeToDocPkConverter
    {
        private static readonly ApiCodeMap<ListCDocTypeEnum> Map = new ApiCodeMap<ListCDocTypeEnum>(typeof(I9ListCDocApiCodes), ListCDocTypeEnum.NoDocSelected,
            (ListCDocTypeEnum.NoDocSelected, I9ListCDocApiCodes.SelectDocPk),
            (ListCDocTypeEnum.Unknown, I9ListCDocApiCodes.SelectDocPk));

        public string Convert(ListCDocTypeEnum value) => Map.ToCode(value);

        public ListCDocTypeEnum ConvertBack(string code) => Map.ToValue(code);
    }
}
