/*
 * Holds one long-lived RestClient per AppService area in static fields and hands them out by
 * module, so every caller of a module shares the same instance and its default headers. The other
 * methods change headers on these shared clients as a group: constant headers, social headers, one
 * named header or the bearer token, and a reset. ClientFactorylock serializes the constant-header,
 * clear and update paths, while the social-header methods run without it. No header method touches
 * the external client.
 */
using DraveRel.Utilities;
using System.Threading.Tasks;

namespace DraveRel.Candidate.Data
{
    public static class RestClientFactory
    {
        #region private members
        /// <summary>
        /// Shared by SetConstantHeaders, ClearHeaders and UpdateHeader so that none of them
        /// interleaves with another on the same clients.
        /// </summary>
        private static object ClientFactorylock = new object();
        /// <summary>
        /// Each field is created once, at type initialization, and reused for the life of the
        /// process, so header changes made below persist between calls.
        /// </summary>
        private static RestClient profileClient = new RestClient("36");
        private static RestClient chatClient = new RestClient("34");
        private static RestClient jobClient = new RestClient("34");
        private static RestClient notificationClient = new RestClient("34");
        private static RestClient assignmentClient = new RestClient("36");
        private static RestClient orderclient = new RestClient("36");
        private static RestClient defaultClient = new RestClient("36");
        /// <summary>
        /// Built with the parameterless constructor, unlike the others.
        /// </summary>
        private static RestClient externalClient = new RestClient();
        #endregion
        #region Methods
        /// <summary>
        /// Returns the shared instance, never a new one: Client(AppService.Chat) called twice
        /// yields the same object. Any module value without its own case falls through to
        /// defaultClient.
        /// </summary>
        public static RestClient Client(AppService module)
        {
            switch (module)
            {
                case AppService.Profile: return profileClient;
                case AppService.Chat: return chatClient;
                case AppService.Order: return orderclient;
                case AppService.Job: return jobClient;
                case AppService.Notification: return notificationClient;
                case AppService.Assignment: return assignmentClient;
                case AppService.External: return externalClient;
                default:
                    return defaultClient;
            }
        }

        /// <summary>
        /// Applies RestClient's constant headers to six clients. defaultClient and externalClient
        /// are not included, so requests made through an unmatched module lack these headers.
        /// </summary>
        public static void SetConstantHeaders()
        {
            lock (ClientFactorylock)
            {
                profileClient.PrivateSetConstantheaders();
                jobClient.PrivateSetConstantheaders();
                notificationClient.PrivateSetConstantheaders();
                assignmentClient.PrivateSetConstantheaders();
                orderclient.PrivateSetConstantheaders();
                chatClient.PrivateSetConstantheaders();

            }
        }

        /// <summary>
        /// Clears seven clients, including defaultClient, which none of the setters here fill;
        /// externalClient keeps its headers. Headers must be set again afterwards through
        /// SetConstantHeaders or UpdateHeader.
        /// </summary>
        public static void ClearHeaders()
        {
            lock (ClientFactorylock)
            {
                profileClient.ClearHeaders();
                jobClient.ClearHeaders();
                notificationClient.ClearHeaders();
                assignmentClient.ClearHeaders();
                orderclient.ClearHeaders();
                chatClient.ClearHeaders();
                defaultClient.ClearHeaders();
            }
        }

        /// <summary>
        /// Awaits each client in turn, so each call starts only after the previous one finishes.
        /// The first exception skips the remaining clients.
        /// </summary>
        public async static Task SetSocialHeaderAsync()
        {
            await profileClient.InitSocialHttpHeadersAsync();
            await jobClient.InitSocialHttpHeadersAsync();
            await notificationClient.InitSocialHttpHeadersAsync();
            await assignmentClient.InitSocialHttpHeadersAsync();
            await orderclient.InitSocialHttpHeadersAsync();
            await chatClient.InitSocialHttpHeadersAsync();
        }
        /// <summary>
        /// Starts the same six calls without awaiting their tasks, so it returns before the headers
        /// are in place. Any exception stays inside the unobserved task.
        /// </summary>
        public static void SetSocialHeader()
        {
            profileClient.InitSocialHttpHeadersAsync();
            jobClient.InitSocialHttpHeadersAsync();
            notificationClient.InitSocialHttpHeadersAsync();
            assignmentClient.InitSocialHttpHeadersAsync();
            orderclient.InitSocialHttpHeadersAsync();
            chatClient.InitSocialHttpHeadersAsync();
        }

        /// <summary>
        /// Writes one header to the same six clients as SetConstantHeaders.
        /// </summary>
        public static void UpdateHeader(string key, string value)
        {

            lock (ClientFactorylock)
            {
                // Only the exact, case-sensitive string "Bearer" is treated as a token; "bearer"
                // takes the generic branch as an ordinary header name.
                if (key != "Bearer")
                {
                    // Removing before adding matters because HttpHeaders.Add appends to an
                    // existing header. UpdateHeader("X-Key","a") followed by
                    // UpdateHeader("X-Key","b") therefore leaves X-Key: b rather than X-Key: a, b.
                    if (profileClient.DefaultRequestHeaders.Contains(key))
                    {
                        profileClient.DefaultRequestHeaders.Remove(key);
                        profileClient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        profileClient.DefaultRequestHeaders.Add(key, value);
                    }

                    if (chatClient.DefaultRequestHeaders.Contains(key))
                    {
                        chatClient.DefaultRequestHeaders.Remove(key);
                        chatClient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        chatClient.DefaultRequestHeaders.Add(key, value);
                    }

                    if (jobClient.DefaultRequestHeaders.Contains(key))
                    {
                        jobClient.DefaultRequestHeaders.Remove(key);
                        jobClient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        jobClient.DefaultRequestHeaders.Add(key, value);
                    }

                    if (notificationClient.DefaultRequestHeaders.Contains(key))
                    {
                        notificationClient.DefaultRequestHeaders.Remove(key);
                        notificationClient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        notificationClient.DefaultRequestHeaders.Add(key, value);
                    }

                    if (assignmentClient.DefaultRequestHeaders.Contains(key))
                    {
                        assignmentClient.DefaultRequestHeaders.Remove(key);
                        assignmentClient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        assignmentClient.DefaultRequestHeaders.Add(key, value);
                    }

                    if (orderclient.DefaultRequestHeaders.Contains(key))
                    {
                        orderclient.DefaultRequestHeaders.Remove(key);
                        orderclient.DefaultRequestHeaders.Add(key, value);

                    }
                    else
                    {
                        orderclient.DefaultRequestHeaders.Add(key, value);
                    }

                }
                else
                {
                    // Assigning Authorization replaces any earlier token, so after repeated calls
                    // only the latest value is sent, as "Bearer <value>".
                    profileClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);
                    jobClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);
                    notificationClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);
                    assignmentClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);
                    orderclient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);
                    chatClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", value);

                }
            }
        }
        #endregion
    }
}
