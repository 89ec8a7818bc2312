/*
 * Gives the base TextConverter the display wording of each of the four citizenship attestation
 * choices.
 */
using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The citizenship attestation choices, worded as on Form I-9.
    /// </summary>
    public class CitizenshipConverter : TextConverter<CitizenshipEnum>
    {
        /// <summary>
        /// The four enum-to-text pairs are fixed, and there is no entry for an unknown status.
        /// </summary>
        public CitizenshipConverter() : base(new Dictionary<CitizenshipEnum, string>
        {
            { CitizenshipEnum.UsCitizen, "A citizen of the United States" },
            { CitizenshipEnum.NonCitizenNational, "A noncitizen national of the United States" },
            { CitizenshipEnum.PermanentResident, "A lawful permanent resident" },
            { CitizenshipEnum.AlienAuthorizedToWork, "An alien authorized to work" },
        })
        { }
    }
}
