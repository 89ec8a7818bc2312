using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The text shown for a List B document type: the server's name for it, else the enum name.
    /// </summary>
    public class ListBDocTypeTitleConverter
    {
        private readonly I9ListBDocTypeToDocPkConverter codes = new I9ListBDocTypeToDocPkConverter();

        public string Convert(ListBDocTypeEnum value) => codes.Convert(value) ?? value.ToString();
    }
}
