using System;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Pairs an I-9 document type with its receipt by name: "ReceiptX" or "ReceiptReplacementX"
    /// is the receipt of "X".
    /// </summary>
    internal static class ReceiptToggle
    {
        public static bool IsReceipt<TEnum>(TEnum value) where TEnum : struct, Enum
        {
            return value.ToString().StartsWith("Receipt", StringComparison.Ordinal);
        }

        /// <summary>
        /// The receipt of a document, or the document of a receipt; a type without a counterpart
        /// is returned unchanged.
        /// </summary>
        public static TEnum Toggle<TEnum>(TEnum value) where TEnum : struct, Enum
        {
            var name = value.ToString();
            if (IsReceipt(value))
            {
                var document = name.Substring("Receipt".Length);
                return Enum.TryParse(document, out TEnum plain)
                       || Enum.TryParse(document.Replace("Replacement", string.Empty), out plain) ? plain : value;
            }

            return Enum.TryParse("Receipt" + name, out TEnum receipt)
                   || Enum.TryParse("ReceiptReplacement" + name, out receipt) ? receipt : value;
        }
    }
}
