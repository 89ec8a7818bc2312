/*
 * Byte gender codes 0 to 3; NONE is 0, the default value of an unset byte.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Gender values
    /// </summary>
    public class Gender
    {
        public const byte NONE = 0;
        public const byte MALE = 1;
        public const byte FEMALE = 2;
        public const byte OTHERS = 3;
    }
}
