using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The text shown for a List A document title: the server's name for it, else the enum name.
    /// </summary>
    public class ListADocTitleConverter
    {
        private readonly I9ListADocTitleToDocPkConverter codes = new I9ListADocTitleToDocPkConverter();

        public string Convert(I9ListADocTitleEnum value) => codes.Convert(value) ?? value.ToString();
    }
}
