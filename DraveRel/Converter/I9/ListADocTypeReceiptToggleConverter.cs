using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Switches a List A document type to its receipt and back; a type without a receipt stays.
    /// </summary>
    public class ListADocTypeReceiptToggleConverter
    {
        public static ListADocTypeEnum Convert(ListADocTypeEnum value) => ReceiptToggle.Toggle(value);
    }
}
