using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// The citizenship status number the server stores as text ("1" US citizen, …) to its enum;
    /// anything else is Unknown.
    /// </summary>
    public class IntToCitizenshipEnumConverter
    {
        public CitizenshipEnum Convert(string value)
        {
            return int.TryParse(value, out var number) && System.Enum.IsDefined(typeof(CitizenshipEnum), number)
                ? (CitizenshipEnum)number
                : CitizenshipEnum.Unknown;
        }
    }
}
