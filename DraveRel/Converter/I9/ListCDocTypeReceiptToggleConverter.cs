using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Switches a List C document type to its receipt and back; a type without a receipt stays.
    /// </summary>
    public class ListCDocTypeReceiptToggleConverter
    {
        public static ListCDocTypeEnum Convert(ListCDocTypeEnum value)
        {
            // The employment authorization document's receipt does not follow the naming rule.
            switch (value)
            {
                case ListCDocTypeEnum.EmploymentAuthDocListC:
                    return ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc;
                case ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc:
                    return ListCDocTypeEnum.EmploymentAuthDocListC;
                default:
                    return ReceiptToggle.Toggle(value);
            }
        }
    }
}
