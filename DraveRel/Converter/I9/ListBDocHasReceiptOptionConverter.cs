using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List B document type can be switched to or from a receipt.
    /// </summary>
    public class ListBDocHasReceiptOptionConverter
    {
        public bool Convert(ListBDocTypeEnum value) => !ReceiptToggle.Toggle(value).Equals(value);
    }
}
