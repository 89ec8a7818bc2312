using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Data.Implementation;
using DraveRel.Helpers;
using DraveRel.Utilities;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The candidate's chat: dialogs and messages kept in memory and in the chat database, synced
    /// with the chat back end. Messages the candidate writes wait in a queue until the server has
    /// taken them. The three events tell the chat list, the dashboard and an open chat that the
    /// cache changed.
    /// </summary>
    public class ChatService : IChatService
    {
        private static ChatService chatService;

        private readonly IChatServiceAgent chatServiceAgent = new ChatServiceAgent();
        private readonly ChatDBAgent chatDBAgent = new ChatDBAgent();
        private Dictionary<int, ChatDialogModel> dialogs = new Dictionary<int, ChatDialogModel>();
        private readonly Dictionary<int, List<ChatMessageModel>> messages = new Dictionary<int, List<ChatMessageModel>>();
        private readonly Queue<ChatMessageModel> messageQueue = new Queue<ChatMessageModel>();
        private bool isDispatching;

        public event EventHandler ChatListEvent;
        public event EventHandler DashboardEvent;
        public event EventHandler ActiveChatEvent;

        private ChatService()
        {
        }

        public static ChatService Instance()
        {
            if (chatService == null)
            {
                chatService = new ChatService();
            }

            return chatService;
        }

        /// <summary>
        /// Drops the current user's chat state; the next Instance() starts empty.
        /// </summary>
        public static void DisableChatService()
        {
            chatService = null;
        }

        public void InVokeEvents()
        {
            ChatListEvent?.Invoke(this, EventArgs.Empty);
            DashboardEvent?.Invoke(this, EventArgs.Empty);
            ActiveChatEvent?.Invoke(this, EventArgs.Empty);
        }

        private List<ChatMessageModel> MessagesOf(int dialogId)
        {
            CreateItemInMessageCache(dialogId);
            return messages[dialogId];
        }

        /// <summary>
        /// Adds the messages the cache does not hold yet (by message id, or by guid for the
        /// candidate's own messages) and replaces the ones it holds.
        /// </summary>
        private void MergeMessages(int dialogId, IEnumerable<ChatMessageModel> newMessages)
        {
            var cached = MessagesOf(dialogId);
            foreach (var message in newMessages)
            {
                cached.RemoveAll(m => (m.MessageId != 0 && m.MessageId == message.MessageId) || (message.MessageGuid != Guid.Empty && m.MessageGuid == message.MessageGuid));
                cached.Add(message);
            }
            cached.Sort((a, b) => a.SendDate.CompareTo(b.SendDate));
        }

        private async Task SaveAll(IEnumerable<ChatDialogModel> changedDialogs, IEnumerable<ChatMessageModel> changedMessages)
        {
            await chatDBAgent.InsertOrUpdateChatDialogs(changedDialogs);
            await chatDBAgent.InsertOrUpdateChatMessages(changedMessages);
        }

        public async Task GetAllDialogsMessagesAndSave()
        {
            if (!Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                return;
            }

            var dialogsAndMessages = await chatServiceAgent.GetAllChatDialogsAndMessages();
            dialogs = dialogsAndMessages.Item1.ToDictionary(d => d.Dialogid);
            messages.Clear();
            foreach (var dialogMessages in dialogsAndMessages.Item2)
            {
                MergeMessages(dialogMessages.Key, dialogMessages.Value);
            }
            // Messages still waiting to be sent stay on screen.
            foreach (var queued in messageQueue)
            {
                MergeMessages(queued.DialogId, new[] { queued });
            }
            await SaveAll(dialogs.Values, dialogsAndMessages.Item2.Values.SelectMany(m => m));
            InVokeEvents();
        }

        /// <summary>
        /// Fetches what arrived after the newest cached message of each dialog; with no dialog
        /// cached yet it loads everything.
        /// </summary>
        public async Task GetAllNewMessagesFromServer()
        {
            if (dialogs.Count == 0)
            {
                await GetAllDialogsMessagesAndSave();
                return;
            }

            var sinceIds = dialogs.Keys.Select(id => new Tuple<int, int>(id, MessagesOf(id).Select(m => m.MessageId).DefaultIfEmpty(0).Max())).ToList();
            var dialogsAndMessages = await chatServiceAgent.GetChatMessagesForDialogs(sinceIds);
            foreach (var dialog in dialogsAndMessages.Item1)
            {
                if (!dialogs.TryGetValue(dialog.Dialogid, out var cached))
                {
                    // A dialog the cache does not know yet: load everything once.
                    await GetAllDialogsMessagesAndSave();
                    return;
                }
                cached.NewmessageCount = dialog.NewmessageCount;
                if (dialog.LastdateTime > cached.LastdateTime)
                {
                    cached.LastdateTime = dialog.LastdateTime;
                }
            }
            foreach (var dialogMessages in dialogsAndMessages.Item2)
            {
                MergeMessages(dialogMessages.Key, dialogMessages.Value);
            }
            await SaveAll(dialogs.Values, dialogsAndMessages.Item2.Values.SelectMany(m => m));
            InVokeEvents();
        }

        public async Task<List<ChatMessageModel>> GetAllChatMessagesSinceMesgId(int dialogId, int sinceMesgId)
        {
            var newMessages = await chatServiceAgent.GetAllMessages(dialogId, sinceMesgId);
            MergeMessages(dialogId, newMessages);
            await chatDBAgent.InsertOrUpdateChatMessages(newMessages);
            return GetAllCachedChatMessages(dialogId);
        }

        /// <summary>
        /// Fetches after the newest message the cache holds for the dialog.
        /// </summary>
        public Task<List<ChatMessageModel>> GetAllChatMessagesSinceMesgId(int dialogId)
        {
            return GetAllChatMessagesSinceMesgId(dialogId, MessagesOf(dialogId).Select(m => m.MessageId).DefaultIfEmpty(0).Max());
        }

        public async Task MarkAsRead(List<int> mesgIdList, int dialogId)
        {
            await chatServiceAgent.MarkAsRead(mesgIdList, dialogId);
            foreach (var message in MessagesOf(dialogId).Where(m => mesgIdList.Contains(m.MessageId)))
            {
                message.HasRead = true;
                message.ReadDate = DateTimeOffset.Now;
            }
            if (dialogs.TryGetValue(dialogId, out var dialog))
            {
                dialog.NewmessageCount = 0;
                await chatDBAgent.UpdateChatDialog(dialog);
            }
            ChatListEvent?.Invoke(this, EventArgs.Empty);
            DashboardEvent?.Invoke(this, EventArgs.Empty);
        }

        public List<ChatDialogModel> GetAllCachedChatDialogs()
        {
            return dialogs.Values.OrderByDescending(d => d.LastdateTime).ToList();
        }

        public List<ChatMessageModel> GetAllCachedChatMessages(int dialogId)
        {
            return new List<ChatMessageModel>(MessagesOf(dialogId));
        }

        public string GetLatestChatMessageText(int dialogId)
        {
            return MessagesOf(dialogId).LastOrDefault()?.MessageText ?? string.Empty;
        }

        public ChatDialogModel GetChatDialogFoStaffRequestId(int staffrequestId)
        {
            return dialogs.Values.FirstOrDefault(d => d.StaffRequestId == staffrequestId);
        }

        public int GetTotalUnreadMessageCount()
        {
            return dialogs.Values.Sum(d => d.NewmessageCount);
        }

        public async Task LoadDialogsFromDatabase()
        {
            dialogs = await chatDBAgent.GetAllChatDialogs() ?? new Dictionary<int, ChatDialogModel>();
        }

        public async Task LoadChatCache()
        {
            await LoadDialogsFromDatabase();
            messages.Clear();
            foreach (var dialogId in dialogs.Keys)
            {
                MergeMessages(dialogId, await chatDBAgent.GetAllChatMessages(dialogId) ?? new List<ChatMessageModel>());
            }
            InVokeEvents();
        }

        /// <summary>
        /// False when the message is already cached or its dialog is unknown; the caller then
        /// fetches from the server.
        /// </summary>
        public async Task<bool> UpdateCacheWhenNotificationArrived(int dialogid, int messageid, string messageText, string attachmenturl, string messageGuid)
        {
            if (!dialogs.TryGetValue(dialogid, out var dialog) || MessagesOf(dialogid).Any(m => m.MessageId == messageid))
            {
                return false;
            }

            var message = new ChatMessageModel
            {
                DialogId = dialogid,
                MessageId = messageid,
                MessageText = messageText,
                AttachmentUrl = attachmenturl,
                MessageGuid = Guid.TryParse(messageGuid, out var guid) ? guid : Guid.Empty,
                SendDate = DateTimeOffset.Now,
                SenderType = SenderType.Employer,
                Status = (int)MessageStatus.Delivered
            };
            MergeMessages(dialogid, new[] { message });
            dialog.NewmessageCount++;
            dialog.LastdateTime = message.SendDate;
            await chatDBAgent.InsertNewChatMessage(message);
            await chatDBAgent.UpdateChatDialog(dialog);
            InVokeEvents();
            return true;
        }

        public async Task ClearChatCacheTables()
        {
            await global::Core.SQLite.Providers.Database.Instance().ResetAllChatTable();
        }

        public async Task ClearChatCache()
        {
            dialogs.Clear();
            messages.Clear();
            messageQueue.Clear();
            await ClearChatCacheTables();
        }

        public void CreateItemInMessageCache(int dialogId)
        {
            if (!messages.ContainsKey(dialogId))
            {
                messages.Add(dialogId, new List<ChatMessageModel>());
            }
        }

        /// <summary>
        /// Keeps the message in the cache and the database as not yet sent, queues it and starts
        /// sending; it returns before the server answers, so the open chat shows the row it built
        /// (and is told of the message only once it is sent).
        /// </summary>
        public async Task SendMessageToQueue(ChatMessageModel message)
        {
            message.Status = (int)MessageStatus.Queued;
            MergeMessages(message.DialogId, new[] { message });
            await chatDBAgent.InsertNewChatMessage(message);
            messageQueue.Enqueue(message);
            _ = DispatchChatMessageQueue();
        }

        /// <summary>
        /// Sends the queued messages in order. A failure stops the run and leaves the message
        /// first in the queue for the next dispatch.
        /// </summary>
        public async Task DispatchChatMessageQueue()
        {
            if (isDispatching)
            {
                return;
            }

            isDispatching = true;
            try
            {
                while (messageQueue.Count > 0)
                {
                    var message = messageQueue.Peek();
                    var response = await chatServiceAgent.SendMessage(message);
                    message.MessageId = response.messageId;
                    message.Status = (int)MessageStatus.Delivered;
                    await chatDBAgent.UpdateChatMessageId(message.MessageId, message.DialogId, message.MessageGuid.ToString(), message.Status);
                    messageQueue.Dequeue();
                    InVokeEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(DispatchChatMessageQueue), ex, AppLogLevel.Error);
            }
            finally
            {
                isDispatching = false;
            }
        }

        public async Task InsertBlobToLocalStorage(byte[] blob, string mesgGuid, int dialogId)
        {
            await chatDBAgent.InsertBlobMessage(dialogId, mesgGuid, blob);
        }

        public Task<bool> SendConnectionIdForMapping(string connectionId)
        {
            return chatServiceAgent.SendConnectionIdForMapping(connectionId);
        }

        /// <summary>
        /// The service holds no live connection of its own (the chat is fetched over HTTP), so
        /// there is nothing to end here.
        /// </summary>
        public void DisconnectChatConnection()
        {
        }
    }
}
