using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List A document type can be switched to or from a receipt.
    /// </summary>
    public class ListADocHasReceiptOptionConverter
    {
        public bool Convert(ListADocTypeEnum value) => !ReceiptToggle.Toggle(value).Equals(value);
    }
}
