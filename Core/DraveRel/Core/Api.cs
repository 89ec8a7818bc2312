/*
 * Holds the shared configuration: eight base URLs that can be set at run time, four version
 * strings that start empty, and constants for service versions, third-party keys, sign-in
 * endpoints, map links and intro videos. The SetDomain methods of Assignment, Job, Notification
 * and Order copy these base URLs into their endpoint strings. Each URL must therefore be set here
 * before the matching SetDomain call. Changing a URL later has no effect until SetDomain runs
 * again.
 */
using System;
namespace DraveRel.Core
{
  
        public static class Api
        {

            /// <summary>
            /// Each base URL is a public field that a pass-through property further down also
            /// exposes, so writing either one changes the same value; all of them are null until
            /// assigned.
            /// </summary>
            public static string profileDomainUrl;
            public static string orderDomainUrl;
            public static string assignmentDomainUrl;
            public static string jobDomainUrl;
            public static string notificationDomainUrl;
            public static string clientLoggingDomainUrl;
            public static string chatDomainUrl;
            public static string cometDomainUrl;

            /// <summary>
            /// This class never assigns these four, so they keep their initial values unless code
            /// elsewhere sets them.
            /// </summary>
            public static string ClientVersion= "";
			public static string AppVersion = "";
			public static string BundleShortVersion = "";
			public static string BuildNumber = "";


			
            /// <summary>
            /// Per-domain version constants; as const values they are compiled into each caller, so
            /// changing one means rebuilding the callers.
            /// </summary>
            public const string ServerVersion = "36";

            public const string ServerVersionOrder = "36";

            public const string ServerVersionProfile = "36";

            public const string ServerVersionJob = "34";

            public const string ServerVersionAssignment = "36";

            public const string ServerVersionNotification = "34";

            public const string ServerVersionChat = "34";

            public const string GetAddressAPIKey = "<GET_ADDRESS_API_KEY>";

            public const string NotificationProjectIDCandidate = "<NOTIFICATION_PROJECT_ID_CANDIDATE>";

            public const string NotificationProjectIDClient = "<NOTIFICATION_PROJECT_ID_CLIENT>";

            public const string ENVideo = "https://videos.example/blobstorage/Intro_EN.mp4";

            public const string DEVideo = "https://videos.example/blobstorage/Intro_DE.mp4";

            public const string FRVideo = "https://videos.example/blobstorage/Intro_FR.mp4";

            public const string ITVideo = "https://videos.example/blobstorage/Intro_IT.mp4"; 

            public const string UrlToNavigate  = "https://company.example/";

            public const string android_clientIdGoogle = "<GOOGLE_ANDROID_CLIENT_ID>";

            public const string ios_clientIdGoogleLogin = "<GOOGLE_IOS_CLIENT_ID>";

            public const string clientIdLinkedin = "<LINKEDIN_CLIENT_ID>";

            /// <summary>
            /// Two OAuth scopes separated by a space, which is how OAuth 2.0 writes a scope list.
            /// </summary>
            public const string scopeLinkedin = "r_liteprofile r_emailaddress";

            public const string clientSecretLinkedin = "<LINKEDIN_CLIENT_SECRET>";

            public const string GooglemapsCandidateIOSSDKKey = "<GOOGLE_MAPS_IOS_KEY>";

            public const string GooglemapsCandidateAndroidSDKKey = "<GOOGLE_MAPS_ANDROID_KEY>";

            /// <summary>
            /// A storage connection string in semicolon-separated key=value form;
            /// ChatImageContainer on the next line holds a container name.
            /// </summary>
            public const string UsaChatContainerKey = "DefaultEndpointsProtocol=https;AccountName=<STORAGE_ACCOUNT>;AccountKey=<STORAGE_ACCOUNT_KEY>";

            public const string ChatImageContainer = "chatmedia";

            /// <summary>
            /// Being const, the environment label cannot be switched at run time the way the domain
            /// URLs can.
            /// </summary>
            public const string Environment = "PROD";

            public const string AppCenterCandidateIOSSDKKey = "<APPCENTER_IOS_KEY>";

            public const string AppCenterCandidateAndroidSDKKey = "<APPCENTER_ANDROID_KEY>";

            public const string SyncfusionLicenseKey = "<SYNCFUSION_LICENSE_KEY>";

            public const string GooglemapStaticImage = "https://storage.example/blobstorage/Pin.png";

            public const string AppleCallbackUriScheme = "exampleapp";

            public const string AppleInitialAuthUrl = "https://api.company.example/auth/apple";

            /// <summary>
            /// These three map URIs end with an open query parameter (q=loc: or saddr=), so a value
            /// appended directly becomes that parameter's value.
            /// </summary>
            public const string googleMapLocationUri = "http://maps.google.com/maps?q=loc:";

            public const string googleMapAddressUri = "http://maps.google.com/maps?saddr=";

            public const string appleMapUri = "http://maps.apple.com/?saddr=";

            public const string authorizeUrlLinkedin = "https://www.linkedin.com/oauth/v2/authorization";

            public const string accessTokenUrlLinkedin = "https://www.linkedin.com/oauth/v2/accessToken";

            public const string redirectUrlLinkedin = "https://www.company.example/ch/en/confirmation/";

            /// <summary>
            /// The projection limits the profile response to id, first and last name and email
            /// address; the email request below asks for each element's handle.
            /// </summary>
            public const string dataRequestUrlLinkedin = "https://api.linkedin.com/v2/me/?projection=(id,firstName,lastName,email-address)";

            public const string dataRequestEmailLinkedin = "https://api.linkedin.com/v2/emailAddress?q=members&projection=(elements*(handle~))";

            /// <summary>
            /// These properties add no checks, so null or a URL without a trailing slash is stored
            /// as given; the endpoint builders concatenate directly, e.g. base "B" plus "Client/"
            /// gives "BClient/".
            /// </summary>
            public static string ProfileDomainUrl
            {
                get => profileDomainUrl;
                set => profileDomainUrl = value;
            }

            public static string OrderDomainUrl
            {
                get => orderDomainUrl;
                set => orderDomainUrl = value;
            }

            public static string AssignmentDomainUrl
            {
                get => assignmentDomainUrl;
                set => assignmentDomainUrl = value;
            }

            public static string JobDomainUrl
            {
                get => jobDomainUrl;
                set => jobDomainUrl = value;
            }

            public static string NotificationDomainUrl
            {
                get => notificationDomainUrl;
                set => notificationDomainUrl = value;
            }
            public static string ClientLoggingDomainUrl
            {
                get => clientLoggingDomainUrl;
                set => clientLoggingDomainUrl = value;
            }

            public static string ChatDomainUrl
            {
                get => chatDomainUrl;
                set => chatDomainUrl = value;
            }

            public static string CometDomainUrl
            {
                get => cometDomainUrl;
                set => cometDomainUrl = value;
            }
        }




   
}
