using System;
using System.Collections.Generic;
using System.Reflection;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Two-way map between an I-9 document enum and the server's document codes. Each member
    /// pairs with the constant named after it plus "Pk" in the codes class; other pairs are given.
    /// </summary>
    internal class ApiCodeMap<TEnum> where TEnum : struct, Enum
    {
        private readonly Dictionary<TEnum, string> codes = new Dictionary<TEnum, string>();
        private readonly Dictionary<string, TEnum> values = new Dictionary<string, TEnum>();
        private readonly TEnum unmapped;

        /// <summary>
        /// A code with no value gives unmapped; when two values share a code, the first given
        /// is the one a code gives back.
        /// </summary>
        public ApiCodeMap(Type codesClass, TEnum unmapped, params (TEnum value, string code)[] extra)
        {
            this.unmapped = unmapped;
            foreach (var name in Enum.GetNames<TEnum>())
            {
                var field = codesClass.GetField(name + "Pk", BindingFlags.Public | BindingFlags.Static);
                if (field != null) Add(Enum.Parse<TEnum>(name), (string)field.GetValue(null));
            }
            foreach (var (value, code) in extra) Add(value, code);
        }

        private void Add(TEnum value, string code)
        {
            codes[value] = code;
            values.TryAdd(code, value);
        }

        /// <summary>
        /// The code of a value, or null for a value the server has no code for.
        /// </summary>
        public string ToCode(TEnum value) => codes.TryGetValue(value, out var code) ? code : null;

        public TEnum ToValue(string code) => code != null && values.TryGetValue(code, out var value) ? value : unmapped;
    }
}
