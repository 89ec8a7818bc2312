using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List C document type can be switched to or from a receipt.
    /// </summary>
    public class ListCDocHasReceiptOptionConverter
    {
        public bool Convert(ListCDocTypeEnum value) => ListCDocTypeReceiptToggleConverter.Convert(value) != value;
    }
}
