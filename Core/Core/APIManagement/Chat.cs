/*
 * Builds the chat and connection-registration endpoint URLs as static strings from the configured
 * chat base URL. At type initialization only the two base URLs are read; every other field stays
 * null until SetDomain runs. SetDomain must be called before any endpoint field is used, and again
 * whenever the configured base URLs change, because it rebuilds every path from the current
 * values.
 */
namespace Core.APIManagement
{
    public class Chat
    {
        public static string servername = DraveRel.Core.Api.ChatDomainUrl;
        public static string SignlRService = DraveRel.Core.Api.CometDomainUrl;

        public static string Candidate;
        public static string GetCandidateDialogs;
        public static string GetMessagesForCandidateChatDialog;
        public static string GetAllCandidateDialogsAndMessages;
        public static string Client;
        public static string GetClientDialogs;
        public static string GetMessagesForClientChatDialog;
        public static string GetAllClientDialogsAndMessages;
        public static string Broadcast;
        public static string ChatDomain;
        public static string SendMessage;
        public static string MarkMessageAsRead;
        public static string GetChatMessagesForDialogsAndSinceMessageIds;
        public static string SetConnectionIdForMapping;
        /// <summary>
        /// Order matters: ChatDomain, Candidate and Client are assigned before the fields that
        /// append to them. Plain concatenation adds no separator, so a base of "B/" gives
        /// GetCandidateDialogs as "B/chat/Candidate/dialogs".
        /// </summary>
        public static void SetDomain()
        {
            servername = DraveRel.Core.Api.ChatDomainUrl;
            SignlRService = DraveRel.Core.Api.CometDomainUrl;
            ChatDomain = servername + "chat/";
            Candidate = ChatDomain + "Candidate/";
            GetCandidateDialogs = Candidate + "dialogs";
            GetMessagesForCandidateChatDialog = ChatDomain + "dialog/messages";
            SendMessage = ChatDomain + "message";
            MarkMessageAsRead = ChatDomain + "message/read";
            // The braces are kept as literal text and are not filled in here.
            GetAllCandidateDialogsAndMessages = Candidate + "{candidateId}/messages";
            Client = ChatDomain + "client/";
            GetClientDialogs = Client + "dialogs";
            // This holds the same path as GetMessagesForCandidateChatDialog.
            GetMessagesForClientChatDialog = ChatDomain + "dialog/messages";
            GetAllClientDialogsAndMessages = Client + "{plannerId}/messages";
            Broadcast = ChatDomain + "broadcastmessages";
            GetChatMessagesForDialogsAndSinceMessageIds = ChatDomain + "dialog/newmessages";
            // This is built from servername, not SignlRService, and sits outside the chat/ prefix.
            SetConnectionIdForMapping = servername + "comet/connection/register";
        }
    }
}
