/*
 * Maps chat dialogs, messages and binary attachments between the app's models and the SQLite table
 * classes, reached through Database.Instance(). The bulk methods read stored rows, match incoming
 * items against them in memory, and write the merged list back in one insert-or-update call. The
 * single-item methods build a fresh row from the model and pass it straight through. Every method
 * catches and logs any exception, so callers never see an error. A failed write does nothing. A
 * failed read returns whatever was collected before the failure, or null for a blob.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.SQLite.Providers;
using Core.SQLite.Tables;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Data.Interface;
using DraveRel.Utilities;

namespace DraveRel.Data.Implementation
{
    public class ChatDBAgent : IChatDBAgent
    {
        /// <summary>
        /// Matches incoming dialogs to stored rows by Dialogid. A new row copies all descriptive
        /// fields from the model. An existing row keeps its stored event name, client name, image,
        /// request id, active flag and created time, and only takes the new message count and last
        /// date.
        /// </summary>
        public async Task InsertOrUpdateChatDialogs(IEnumerable<ChatDialogModel> listOfChatDialogs)
        {
            try
            {
                // The whole dialog table is read once and matched in memory, so the cost grows
                // with incoming count times stored count.
                List<DialogTable> existingDialogs = await Database.Instance().ReadAllDialogTables();
                List<DialogTable> dialogsToUpdate = new List<DialogTable>();

                foreach (ChatDialogModel dialog in listOfChatDialogs)
                {
                    // Two incoming items with the same id share one stored row when it exists, so
                    // the later item's count and date win. When no row exists, each builds its own
                    // new row.
                    var tempDialog = existingDialogs.Where(x => x.Dialogid.Equals(dialog.Dialogid)).FirstOrDefault();
                    if (tempDialog == null)
                    {
                        tempDialog = new DialogTable()
                        {
                            Dialogid = dialog.Dialogid,
                            EventName = dialog.EventName,
                            ClientimagePath = dialog.OpponentimagePath,
                            ClientName = dialog.OpponentLongName,
                            StaffRequestId = dialog.StaffRequestId,
                            IsActive = dialog.IsActive,
                            CreatedTime = dialog.CreatedTime
                        };
                    }
                    tempDialog.NewmessageCount = dialog.NewmessageCount;
                    tempDialog.LastdateTime = dialog.LastdateTime;

                    dialogsToUpdate.Add(tempDialog);
                }

                // One call writes the whole batch. Empty input still reads the table and passes an
                // empty list.
                await Database.Instance().InsertOrUpdateToDialogTables(dialogsToUpdate);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        /// <summary>
        /// Merges incoming messages with stored rows, matched by DialogId and MessageId. A new row
        /// takes the message's DialogId.
        /// </summary>
        public async Task InsertOrUpdateChatMessages(IEnumerable<ChatMessageModel> listOfChatMessages)
        {
            try
            {
                // Every stored message is loaded and compared on both DialogId and MessageId,
                // because a MessageId alone is only matched within its dialog.
                List<MessageTable> existingMessages = await Database.Instance().ReadAllMessageTables();
                List<MessageTable> messagesToUpdate = new List<MessageTable>();

                foreach (ChatMessageModel dialog in listOfChatMessages)
                {
                    var tempMessage = existingMessages.Where(x => x.DialogId == dialog.DialogId && x.MessageId == dialog.MessageId).FirstOrDefault();
                    if (tempMessage == null)
                    {
                        // Only a new row takes the sender, recipient, status and sender type. A
                        // matched row keeps its stored values for those, while the fields below
                        // are overwritten every time.
                        tempMessage = new MessageTable()
                        {
                            DialogId = dialog.DialogId,
                            FromUserId = dialog.FromUserId,
                            Status = dialog.Status,
                            SenderType = dialog.SenderType,
                            ToUserId = dialog.ToUserId,
                        };
                    }
                    // Any value that is not a well-formed absolute URI, for example a relative
                    // path or null, is stored as an empty string.
                    tempMessage.AttachmentUrl = dialog.AttachmentUrl != null && Uri.IsWellFormedUriString(dialog.AttachmentUrl, UriKind.Absolute) ? dialog.AttachmentUrl : string.Empty;
                    tempMessage.HasRead = dialog.HasRead;
                    // The Guid is stored as text and parsed back with new Guid when the row is
                    // read. A server message without one (Guid.Empty) keeps the one its row has, or
                    // a new one, so an update by dialog and guid finds its row alone.
                    if (dialog.MessageGuid != Guid.Empty || tempMessage.MessageGuid == null)
                        tempMessage.MessageGuid = (dialog.MessageGuid != Guid.Empty ? dialog.MessageGuid : Guid.NewGuid()).ToString();
                    tempMessage.MessageText = dialog.MessageText;
                    tempMessage.MessageId = dialog.MessageId;
                    tempMessage.ReadDate = dialog.ReadDate;
                    tempMessage.SendDate = dialog.SendDate;

                    messagesToUpdate.Add(tempMessage);
                }
                // Rows that matched and rows built new go through the same insert-or-update call.
                await Database.Instance().InsertOrUpdateToMessageTables(messagesToUpdate);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        /// <summary>
        /// Builds the row from the model alone, without reading the stored row, so every mapped
        /// field, including name and image, comes from the model. OpponentLongName is the name
        /// written.
        /// </summary>
        public async Task UpdateChatDialog(ChatDialogModel dialog)
        {
            try
            {
                DialogTable dialogTable = new DialogTable()
                {
                    CreatedTime = dialog.CreatedTime,
                    Dialogid = dialog.Dialogid,
                    EventName = dialog.EventName,
                    LastdateTime = dialog.LastdateTime,
                    NewmessageCount = dialog.NewmessageCount,
                    ClientimagePath = dialog.OpponentimagePath,
                    ClientName = dialog.OpponentLongName,
                    StaffRequestId = dialog.StaffRequestId,
                    IsActive = dialog.IsActive,
                };
                await Database.Instance().UpdateChatDialog(dialogTable);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        /// <summary>
        /// Returns dialogs keyed by Dialogid; on failure the dictionary holds the dialogs converted
        /// so far.
        /// </summary>
        public async Task<Dictionary<int, ChatDialogModel>> GetAllChatDialogs()
        {
            Dictionary<int, ChatDialogModel> dialogDetails = new Dictionary<int, ChatDialogModel>();
            try
            {
                List<DialogTable> dialogTables = await Database.Instance().ReadAllDialogTables();
                foreach (DialogTable dialogTable in dialogTables)
                {
                    ChatDialogModel dialogModel = new ChatDialogModel()
                    {
                        CreatedTime = dialogTable.CreatedTime,
                        Dialogid = dialogTable.Dialogid,
                        EventName = dialogTable.EventName,
                        LastdateTime = dialogTable.LastdateTime,
                        NewmessageCount = dialogTable.NewmessageCount,
                        OpponentimagePath = dialogTable.ClientimagePath,
                        OpponentName = dialogTable.ClientName,
                        OpponentLongName = dialogTable.ClientName,
                        StaffRequestId = dialogTable.StaffRequestId,
                        IsActive = dialogTable.IsActive
                    };
                    // A repeated Dialogid keeps the first row read. ClientName fills both
                    // OpponentName and OpponentLongName, since the table keeps a single name.
                    if (!dialogDetails.ContainsKey(dialogTable.Dialogid))
                    {
                        dialogDetails.Add(dialogTable.Dialogid, dialogModel);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
            return dialogDetails;
        }


        /// <summary>
        /// Inserts without looking for an existing row. MessageGuid is stored as given, even
        /// Guid.Empty, unlike the bulk merge, which substitutes a new Guid.
        /// </summary>
        public async Task InsertNewChatMessage(ChatMessageModel message)
        {
            try
            {
                MessageTable messageTable = new MessageTable()
                {
                    AttachmentUrl = message.AttachmentUrl != null && Uri.IsWellFormedUriString(message.AttachmentUrl, UriKind.Absolute) ? message.AttachmentUrl : string.Empty,
                    DialogId = message.DialogId,
                    FromUserId = message.FromUserId,
                    HasRead = message.HasRead,
                    MessageGuid = message.MessageGuid.ToString(),
                    MessageId = message.MessageId,
                    MessageText = message.MessageText,
                    ReadDate = message.ReadDate,
                    SendDate = message.SendDate,
                    Status = message.Status,
                    ToUserId = message.ToUserId,
                    SenderType = message.SenderType,
                };
                await Database.Instance().InsertChatMessage(messageTable);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        public async Task UpdateChatMessageId(int mesgId, int dialogId, string mesgGuid, int status)
        {
            try
            {
                // Parameter order differs from UpdateChatMessageUrl (id, dialog, guid, status
                // against url, guid, dialog), so check the order at call sites.
                await Database.Instance().UpdateChatMessageId(mesgId, dialogId, mesgGuid, status);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        public async Task UpdateChatMessageUrl(string url, string mesgGuid, int dialogId)
        {
            try
            {
                await Database.Instance().UpdateChatMessageUrl(url, mesgGuid, dialogId);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }


        /// <summary>
        /// Converts the stored rows of one dialog back to models, in the order ReadChatMessages
        /// returns them.
        /// </summary>
        public async Task<List<ChatMessageModel>> GetAllChatMessages(int dialogId)
        {
            List<ChatMessageModel> listOfMessages = new List<ChatMessageModel>();
            try
            {
                List<MessageTable> messageTables = await Database.Instance().ReadChatMessages(dialogId);
                foreach (MessageTable messageTable in messageTables)
                {
                    // new Guid throws on a null or malformed MessageGuid. The catch then ends the
                    // loop, so the list holds only the rows converted before that row.
                    // AttachmentUrl is filtered again on read, so a stored value that is not an
                    // absolute URI comes back empty.
                    ChatMessageModel messageModel = new ChatMessageModel()
                    {
                        AttachmentUrl = messageTable.AttachmentUrl != null && Uri.IsWellFormedUriString(messageTable.AttachmentUrl, UriKind.Absolute) ? messageTable.AttachmentUrl : string.Empty,
                        DialogId = messageTable.DialogId,
                        FromUserId = messageTable.FromUserId,
                        HasRead = messageTable.HasRead,
                        MessageGuid = new Guid(messageTable.MessageGuid),
                        MessageId = messageTable.MessageId,
                        MessageText = messageTable.MessageText,
                        ReadDate = messageTable.ReadDate,
                        SendDate = messageTable.SendDate,
                        Status = messageTable.Status,
                        ToUserId = messageTable.ToUserId,
                        SenderType = messageTable.SenderType
                    };
                    listOfMessages.Add(messageModel);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }

            return listOfMessages;
        }


        /// <summary>
        /// Same conversion as the single-argument overload. Which rows count as since
        /// sinceMessageId is decided by ReadChatMessages.
        /// </summary>
        public async Task<List<ChatMessageModel>> GetAllChatMessages(int dialogId, int sinceMessageId)
        {
            List<ChatMessageModel> listOfMessages = new List<ChatMessageModel>();
            try
            {
                List<MessageTable> messageTables = await Database.Instance().ReadChatMessages(dialogId, sinceMessageId);
                foreach (MessageTable messageTable in messageTables)
                {
                    ChatMessageModel messageModel = new ChatMessageModel()
                    {
                        AttachmentUrl = messageTable.AttachmentUrl != null && Uri.IsWellFormedUriString(messageTable.AttachmentUrl, UriKind.Absolute) ? messageTable.AttachmentUrl : string.Empty,
                        DialogId = messageTable.DialogId,
                        FromUserId = messageTable.FromUserId,
                        HasRead = messageTable.HasRead,
                        MessageGuid = new Guid(messageTable.MessageGuid),
                        MessageId = messageTable.MessageId,
                        MessageText = messageTable.MessageText,
                        ReadDate = messageTable.ReadDate,
                        SendDate = messageTable.SendDate,
                        Status = messageTable.Status,
                        ToUserId = messageTable.ToUserId,
                        SenderType = messageTable.SenderType
                    };
                    listOfMessages.Add(messageModel);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }

            return listOfMessages;
        }


        /// <summary>
        /// Stores the bytes as Base64 text, which grows them by a third: 300 bytes become 400
        /// characters. A null array makes Convert throw, and the error is logged with nothing
        /// stored.
        /// </summary>
        public async Task InsertBlobMessage(int dialogId, string messageGuid, byte[] blobMessage)
        {
            try
            {
                BlobMessageTable blobMessageTable = new BlobMessageTable()
                {
                    DialogId = dialogId,
                    BlobMessage = Convert.ToBase64String(blobMessage),
                    MessageGuid = messageGuid
                };
                await Database.Instance().InsertBlobMessage(blobMessageTable);
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
        }

        /// <summary>
        /// Returns null when nothing is stored, when the stored text is empty or whitespace, and
        /// when the read or the Base64 decoding fails, so a caller cannot tell these cases apart.
        /// </summary>
        public async Task<byte[]> GetBlobMessage(string messageGuid)
        {
            try
            {
                var data = await Database.Instance().GetBlobMessage(messageGuid);
                if (!string.IsNullOrWhiteSpace(data))
                {
                    return Convert.FromBase64String(data);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDBAgent", ex, AppLogLevel.Error);
            }
            return null;
        }




    }
}
