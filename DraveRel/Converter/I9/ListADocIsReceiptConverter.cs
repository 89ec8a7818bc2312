using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List A document type is a receipt for a document.
    /// </summary>
    public class ListADocIsReceiptConverter
    {
        public bool Convert(ListADocTypeEnum value) => ReceiptToggle.IsReceipt(value);
    }
}
