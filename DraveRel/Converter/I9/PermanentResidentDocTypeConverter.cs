using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The permanent resident's document choices, worded as i9FormStaticItem lists them.
    /// </summary>
    public class PermanentResidentDocTypeConverter : TextConverter<PermanentResidentDocTypeEnum>
    {
        public PermanentResidentDocTypeConverter() : base(new Dictionary<PermanentResidentDocTypeEnum, string>
        {
            { PermanentResidentDocTypeEnum.AlienRegistrationNumber, "Alien Registration Number" },
            { PermanentResidentDocTypeEnum.UscisNumber, "USCIS Number" },
        })
        { }
    }
}
