using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// An enum value ⇄ the text shown for it in a picker; unknown text gives the default value.
    /// </summary>
    public abstract class TextConverter<TEnum> where TEnum : struct, Enum
    {
        private readonly IDictionary<TEnum, string> texts;

        protected TextConverter(IDictionary<TEnum, string> texts)
        {
            this.texts = texts;
        }

        public string Convert(TEnum value) => texts.TryGetValue(value, out var text) ? text : string.Empty;

        public TEnum ConvertBack(string text) => texts.FirstOrDefault(pair => pair.Value == text).Key;
    }
}
