/*
 * Storage contract for chat dialogs and messages. It offers bulk insert-or-update, single inserts
 * and updates keyed by message GUID and dialog id. Lookups return dialogs as an int-keyed
 * dictionary and messages as a list. Raw bytes are stored and read back by GUID.
 */
using DraveRel.Candidate.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.Data.Interface
{
    /// <summary>
    /// Declared without an access modifier, so only its own assembly can see it.
    /// </summary>
    interface IChatDBAgent
    {
        Task InsertOrUpdateChatMessages(IEnumerable<ChatMessageModel> listOfChatMessages);

        Task InsertOrUpdateChatDialogs(IEnumerable<ChatDialogModel> listOfChatDialogs);

        Task UpdateChatDialog(ChatDialogModel dialog);

        Task<Dictionary<int, ChatDialogModel>> GetAllChatDialogs();

        Task InsertNewChatMessage(ChatMessageModel message);

        Task UpdateChatMessageId(int mesgId, int dialogId, string mesgGuid, int status);

        Task UpdateChatMessageUrl(string url, string mesgGuid, int dialogId);

        Task<List<ChatMessageModel>> GetAllChatMessages(int dialogId);

        Task<List<ChatMessageModel>> GetAllChatMessages(int dialogId, int sinceMessageId);

        Task InsertBlobMessage(int dialogId, string messageGuid, byte[] blobMessage);

        Task<byte[]> GetBlobMessage(string messageGuid);
    }
}
