using DraveRel.Enums;
using DraveRel.Utilities;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// List B document type ⇄ the server's document code (I9ListBDocApiCodes); a code it
    /// does not know, like the "select a document" placeholder, gives NoDocSelected.
    /// </summary>
    public class I9ListBDocTypeToDocPkConverter
    {
        private static readonly ApiCodeMap<ListBDocTypeEnum> Map = new ApiCodeMap<ListBDocTypeEnum>(typeof(I9ListBDocApiCodes), ListBDocTypeEnum.NoDocSelected,
            (ListBDocTypeEnum.NoDocSelected, I9ListBDocApiCodes.SelectDocPk),
            (ListBDocTypeEnum.Unknown, I9ListBDocApiCodes.SelectDocPk),
            (ListBDocTypeEnum.VoterRegCard, I9ListBDocApiCodes.VotersRegCardPk));

        public string Convert(ListBDocTypeEnum value) => Map.ToCode(value);

        public ListBDocTypeEnum ConvertBack(string code) => Map.ToValue(code);
    }
}
