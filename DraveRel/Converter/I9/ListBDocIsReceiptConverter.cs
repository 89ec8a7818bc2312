using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// True when the List B document type is a receipt for a document.
    /// </summary>
    public class ListBDocIsReceiptConverter
    {
        public bool Convert(ListBDocTypeEnum value) => ReceiptToggle.IsReceipt(value);
    }
}
