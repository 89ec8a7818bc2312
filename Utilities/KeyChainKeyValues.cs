namespace DraveRel.Utilities
{
    /// <summary>
    /// static Class having default KeyChain key values.
    /// </summary>
    public static class KeyChainKeyValues
    {
        /// <summary>
        /// key
        /// </summary>
        public const string Token = "token";

        /// <summary>
        /// key
        /// </summary>
        public const string Salt = "salt";

        /// <summary>
        /// key
        /// </summary>
        public const string value = "value";

        /// <summary>
        /// key
        /// </summary>
        public const string accessToken = "access_token";

        /// <summary>
        /// key
        /// </summary>
        public const string appleUserIdKey = "AppleUserIdKey";
    }
}
