using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Switches a List B document type to its receipt and back; a type without a receipt stays.
    /// </summary>
    public class ListBDocTypeReceiptToggleConverter
    {
        public static ListBDocTypeEnum Convert(ListBDocTypeEnum value) => ReceiptToggle.Toggle(value);
    }
}
