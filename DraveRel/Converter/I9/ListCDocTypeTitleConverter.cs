using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The text shown for a List C document type: the server's name for it, else the enum name.
    /// </summary>
    public class ListCDocTypeTitleConverter
    {
        private readonly I9ListCDocTypeToDocPkConverter codes = new I9ListCDocTypeToDocPkConverter();

        public string Convert(ListCDocTypeEnum value) => codes.Convert(value) ?? value.ToString();
    }
}
