/*
 * Declares the chat operations available to the candidate side, addressed by integer dialog and
 * message ids. Members that read a cache return lists or strings synchronously, while sending,
 * read marking, server fetches, cache loading and clearing, and connection-id mapping return
 * Tasks. Cache reads and server work are separate members, so callers choose which source they
 * touch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Candidate.Business
{
    public interface IChatService
    {
        /// <summary>
        /// Takes a batch of message ids together with the dialog they belong to, so one call covers
        /// many messages in a single dialog.
        /// </summary>
        Task MarkAsRead(List<int> mesgIdList,int dialogId);
        Task<List<ChatMessageModel>> GetAllChatMessagesSinceMesgId(int dialogId, int sinceMesgId);
        List<ChatDialogModel> GetAllCachedChatDialogs();
        List<ChatMessageModel> GetAllCachedChatMessages(int dialogId);
        string GetLatestChatMessageText(int dialogId);
        ChatDialogModel GetChatDialogFoStaffRequestId(int staffrequestId);
        Task GetAllDialogsMessagesAndSave();
        Task GetAllNewMessagesFromServer();
        Task LoadChatCache();
        int GetTotalUnreadMessageCount();
        /// <summary>
        /// Receives one incoming message's fields as separate arguments: dialog and message ids as
        /// ints, and text, attachment URL and message guid as strings. It reports the outcome as a
        /// bool.
        /// </summary>
        Task<bool> UpdateCacheWhenNotificationArrived(int dialogid, int messageid, string messageText, string attachmenturl, string messageGuid);
        Task ClearChatCacheTables();
        Task ClearChatCache();
        Task SendMessageToQueue(ChatMessageModel message);
        void CreateItemInMessageCache(int dialogId);
        void DisconnectChatConnection();
        /// <summary>
        /// Returns a bool for the mapping outcome rather than throwing the result away, so callers
        /// can react when mapping does not succeed.
        /// </summary>
        Task<bool> SendConnectionIdForMapping(string connectionId);
        Task LoadDialogsFromDatabase();
    }
}
