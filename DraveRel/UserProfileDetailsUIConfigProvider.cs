/*
 * Loads the per-user-type screen configuration from an embedded JSON resource on first use and
 * answers look-ups by candidate user type from it.
 */
using System;
using System.IO;
using System.Reflection;
using Core.Base;
using DraveRel.Core;
using DraveRel.Utilities;
using Newtonsoft.Json;

namespace DraveRel
{
    /// <summary>
    /// The screen configuration per candidate user type, read once from the embedded
    /// UserProfileDetailsUIConfig.json the way CountryBasedConfigProvider reads the country one;
    /// without the file it holds nothing and every look-up gives null.
    /// </summary>
    public class UserProfileDetailsUIConfigProvider
    {
        readonly UserProfileDetailsUIConfig config;

        static UserProfileDetailsUIConfigProvider SingletonInstance;

        /// <summary>
        /// Created on the first call and reused after that, so the resource is read only once.
        /// </summary>
        public static UserProfileDetailsUIConfigProvider Instance()
        {
            if (SingletonInstance == null)
            {
                SingletonInstance = new UserProfileDetailsUIConfigProvider();
            }
            return SingletonInstance;
        }

        /// <summary>
        /// A missing resource or a read or parse failure leaves config null, with the failure
        /// logged at debug level; look-ups then return null rather than throwing.
        /// </summary>
        UserProfileDetailsUIConfigProvider()
        {
            try
            {
                Stream stream = typeof(UserProfileDetailsUIConfigProvider).GetTypeInfo().Assembly.GetManifestResourceStream("DraveRel.UserProfileDetailsUIConfig.json");
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        // JSON nulls are skipped, so those properties keep their default values.
                        config = JsonConvert.DeserializeObject<UserProfileDetailsUIConfig>(reader.ReadToEnd(), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("UserProfileDetailsUIConfigProvider", e, AppLogLevel.Debug);
            }
        }

        public UserProfileDetails GetAppUIConfigBasedOnCandidateType(string candidateUserType)
        {
            // Exact, case-sensitive match on the user type; the first matching entry wins.
            return config?.UserProfileDetails?.Find(details => details.CandidateUserType == candidateUserType);
        }
    }
}
