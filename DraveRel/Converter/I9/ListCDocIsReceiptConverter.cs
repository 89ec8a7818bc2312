using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List C document type is a receipt for a document.
    /// </summary>
    public class ListCDocIsReceiptConverter
    {
        public bool Convert(ListCDocTypeEnum value) => ReceiptToggle.IsReceipt(value);
    }
}
