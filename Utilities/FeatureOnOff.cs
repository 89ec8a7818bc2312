/*
 * Holds the ON and OFF strings for a feature switch.
 */
namespace DraveRel.Utilities
{
    public static class FeatureOnOff
    {
        public const string ON = "ON";
        public const string OFF = "OFF";
    }
}
