/*
 * Holds string constants used as key chain account names for a server token, a unique id, a salt,
 * client and app version values, and three sign-in providers.
 */
using System;

namespace DraveRel.Utilities
{
    /// <summary>
    /// static Class, which contains the KeyChain account names.
    /// </summary>
    public static class KeyChainAccountNames
    {

        public const string ServerToken = "ServerToken";
        public const string UniqueId = "UniqueId";
        public const string Salt = "salt";
        public const string VersionClient = "VersionClient";
        public const string Version = "Version";
        public const string Facebook = "Facebook";
        public const string Google = "Google";
        public const string Apple = "Apple";

    }
}
