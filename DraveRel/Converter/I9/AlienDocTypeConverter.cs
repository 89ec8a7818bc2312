/*
 * Gives the base TextConverter the display wording of each document choice an authorised alien can
 * make.
 */
using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The authorised alien's document choices, worded as i9FormStaticItem lists them.
    /// </summary>
    public class AlienDocTypeConverter : TextConverter<AlienDocTypeEnum>
    {
        /// <summary>
        /// AlienDocTypeEnum.Unknown, the fallback when parsing a type fails, has no wording here.
        /// </summary>
        public AlienDocTypeConverter() : base(new Dictionary<AlienDocTypeEnum, string>
        {
            { AlienDocTypeEnum.AlienRegistrationNumber, "Alien Registration Number" },
            { AlienDocTypeEnum.UscisNumber, "USCIS Number" },
            { AlienDocTypeEnum.FormI94AdmissionNumber, "Form I-94 Admission Number" },
            { AlienDocTypeEnum.ForeignPassport, "Foreign Passport Number" },
        })
        { }
    }
}
