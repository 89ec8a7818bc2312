/*
 * Acts as the candidate-side client for a chat backend: each method builds a request object, sends
 * it through the Chat REST client, passes the response's Responses list to ValidateResponse, and
 * maps wire objects into ChatMessageModel and ChatDialogModel. The candidate's id is not a
 * parameter; it is read from the "candidateId" setting whenever a request needs it. Three methods
 * map downloaded messages with the same rules: only absolute, well-formed attachment URLs are
 * kept, status is set to Delivered, a missing app message id becomes a default Guid, and any
 * sender type other than Candidate is treated as Employer. A delegating handler at the end puts a
 * fresh correlationId header on each request that passes through it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DraveRel.ServiceModels;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.Models;
using DraveRel.Helpers;
using DraveRel.Core;
using DraveRel.Utilities;
using Core.Base;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Chat operations for a logged-in candidate, built on the ServiceAgent base and its
    /// ValidateResponse.
    /// </summary>
    public class ChatServiceAgent : ServiceAgent, IChatServiceAgent
    {
       
        /// <summary>
        /// Posts one dialog id with a since-message id and maps the returned messages; if the
        /// response carries no chatMessages, the result is an empty list, not null.
        /// </summary>
        public  async Task<List<ChatMessageModel>>  GetAllMessages(int dialogId, int sinceMesgId)
        {
            List<ChatMessageModel> modelResponse = new List<ChatMessageModel>();


            ChatMessageRequest request = new ChatMessageRequest();
            request.DialogId = dialogId;
            request.SinceMessageId = sinceMesgId;


            Uri serviceUri = UriFactory.GetUris(global::Core.APIManagement.Chat.GetMessagesForCandidateChatDialog);

            var response = await RestClientFactory.Client(AppService.Chat).PostAsync<ChatMessageRequest, ChatMessageResponse>(serviceUri, request);

            // Validation runs before any mapping, so the message list is only read from responses
            // that have passed this step.
            ValidateResponse(response.Responses);


            if (response.chatMessages != null)
            {
                foreach (ChatMessage message in response.chatMessages)
                {

                    ChatMessageModel chatMessage = new ChatMessageModel();

                    chatMessage.AttachmentUrl = message.attachmentUrl != null && Uri.IsWellFormedUriString(message.attachmentUrl, UriKind.Absolute) ? message.attachmentUrl : string.Empty;
                    chatMessage.DialogId = message.dialogId;
                    chatMessage.FromUserId = message.fromUserId;
                    chatMessage.HasRead = message.hasRead;
                    chatMessage.MessageId = message.messageId;
                    chatMessage.MessageText = message.messageText;
                    chatMessage.ReadDate = message.readDate;
                    chatMessage.SendDate = message.sendDate;
                    chatMessage.ToUserId = message.toUserId;
                    // Every downloaded message is marked Delivered, whatever its HasRead value.
                    chatMessage.Status = (int)MessageStatus.Delivered;

                    if (!message.appMessageId.HasValue)
                    {
                        // new Guid() yields the all-zero default, not a fresh value, so all
                        // messages without an app id share this same MessageGuid.
                        chatMessage.MessageGuid = new Guid();
                    }
                    else
                    {
                        chatMessage.MessageGuid = message.appMessageId.Value;
                    }

                    // senderType arrives as an int and is compared with the enum's numeric value;
                    // any other number, including unknown ones, maps to Employer.
                    if (message.senderType.Equals((int)SenderType.Candidate))
                    {
                        chatMessage.SenderType = SenderType.Candidate;
                    }
                    else
                    {
                        chatMessage.SenderType = SenderType.Employer;
                    }

                    modelResponse.Add(chatMessage);
                }
            }



            return modelResponse;
        }

        /// <summary>
        /// Sends one message as the candidate and returns the server's response object unchanged
        /// after validation.
        /// </summary>
        public async Task<ChatSendMessageResponse> SendMessage(ChatMessageModel messageDataToSend)
        {

            ChatSendMessageRequest request = new ChatSendMessageRequest();
            request.messageText = messageDataToSend.MessageText;
            // Unlike the download paths, this also rejects empty strings before the URI check; an
            // unusable URL is sent as an empty string.
            request.AttachmentUrl = (!string.IsNullOrEmpty(messageDataToSend.AttachmentUrl) && Uri.IsWellFormedUriString(messageDataToSend.AttachmentUrl, UriKind.Absolute)) ? messageDataToSend.AttachmentUrl : string.Empty;
            request.ChatDialogId = messageDataToSend.DialogId;
            // Convert.ToInt32 turns a null setting into 0 and throws FormatException for
            // non-numeric text, so the "candidateId" setting must already hold a number.
            request.SenderId = Convert.ToInt32(Settings.getSettings("candidateId"));
            request.SenderType = Convert.ToInt32(messageDataToSend.SenderType);
            // The client-side MessageGuid is sent as AppMessageId; the download methods map a
            // returned appMessageId back into MessageGuid.
            request.AppMessageId = messageDataToSend.MessageGuid;

             Uri serviceUri = UriFactory.GetUris(global::Core.APIManagement.Chat.SendMessage);

             var response = await RestClientFactory.Client(AppService.Chat).PostAsync<ChatSendMessageRequest, ChatSendMessageResponse>(serviceUri, request);

             ValidateResponse(response.Responses);

             return response;
        }

      

        /// <summary>
        /// Tells the server that the listed messages in one dialog were read by this candidate;
        /// nothing is returned, and the response is only validated.
        /// </summary>
        public async Task MarkAsRead(List<int> mesgIdList, int dialogId)
        {
            MarkAsReadRequest request = new MarkAsReadRequest();
            request.MessageIds = mesgIdList;
            request.DialogId = dialogId;
            request.RecepientType = Convert.ToInt32(SenderType.Candidate);
            request.RecepientUserId= Convert.ToInt32(Settings.getSettings("candidateId"));
            // The read time is the device clock in UTC at the moment the request is built, not a
            // server time.
            request.ReadDate = DateTimeOffset.UtcNow;


            Uri serviceUri = DraveRel.Core.UriFactory.GetUris(global::Core.APIManagement.Chat.MarkMessageAsRead);

            var response =  await RestClientFactory.Client(AppService.Chat).PostAsync<MarkAsReadRequest, global::Core.Base.BaseResponse >(serviceUri, request);

            ValidateResponse(response.Responses);

        }

        /// <summary>
        /// Downloads every dialog of the candidate along with its messages and returns the dialog
        /// models together with a map from dialog id to that dialog's message list.
        /// </summary>
        public async Task<Tuple<List<ChatDialogModel>,Dictionary<int,List<ChatMessageModel>>>>GetAllChatDialogsAndMessages()
        {
            // The candidate id is passed as the only entry of the URI parameter list used to build
            // the address.
            Uri serviceUri = UriFactory.GetUris(global::Core.APIManagement.Chat.GetAllCandidateDialogsAndMessages, null, new List<string> { Settings.getSettings("candidateId")});

            var response = await RestClientFactory.Client(AppService.Chat).GetAsync<AllChatDialogsAndMessagesResponse>(serviceUri);

            ValidateResponse(response.Responses);


            List<ChatDialogModel> dialogModelList = new List<ChatDialogModel>() ;

            Dictionary<int, List<ChatMessageModel>> dialogAndMessagesDict = new Dictionary<int, List<ChatMessageModel>>();

            if(response.dialogs!=null)
            {
                foreach(AllNewChatDialogs dialog in response.dialogs)
                {
                    ChatDialogModel dialogModel = new ChatDialogModel();
                    dialogModel.OpponentLongName = dialog.CompanyName;
                    dialogModel.OpponentName = dialog.ShortName;
                    dialogModel.Dialogid = dialog.dialogId;
                    dialogModel.NewmessageCount = dialog.NewMessageCount;
                    dialogModel.CreatedTime = dialog.CreatedDate;
                    dialogModel.EventName = dialog.EventName;
                    dialogModel.StaffRequestId = dialog.StaffRequestId;
                    // Each dialog gets the same bundled default icon; no picture from the response
                    // is used.
                    dialogModel.OpponentimagePath = "ChatProfileIcondefault.png";

                  // A MinValue access time is treated as "never accessed" and falls back to the
                  // creation time; for example, MinValue with a creation time of 10:00Z gives
                  // 10:00Z, which the next line converts to the device's local time.
                  dialogModel.LastdateTime=(dialog.lastAccessedMessageTime==DateTimeOffset.MinValue)? dialogModel.CreatedTime: dialog.lastAccessedMessageTime;
                    dialogModel.LastdateTime = dialogModel.LastdateTime.LocalDateTime;                   
                    dialogModel.IsActive = dialog.isActive;

                    // Dialogs without a message list get no dictionary entry, so callers must
                    // check for the key instead of indexing it directly.
                    if (dialog.chatMessages != null)
                    {

                        List<ChatMessageModel> chatMessageList = new List<ChatMessageModel>();

                        foreach (ChatMessage message in dialog.chatMessages)
                        {

                            ChatMessageModel chatMessage = new ChatMessageModel();

                            chatMessage.AttachmentUrl = message.attachmentUrl != null && Uri.IsWellFormedUriString(message.attachmentUrl, UriKind.Absolute) ? message.attachmentUrl : string.Empty;
                            // The dialog id comes from the enclosing dialog, not from the message
                            // itself.
                            chatMessage.DialogId = dialog.dialogId;
                            chatMessage.FromUserId = message.fromUserId;
                            chatMessage.HasRead = message.hasRead;
                            chatMessage.MessageId = message.messageId;
                            chatMessage.MessageText = message.messageText;
                            chatMessage.ReadDate = message.readDate;
                            chatMessage.SendDate = message.sendDate;
                            chatMessage.ToUserId = message.toUserId;
                            chatMessage.Status = (int)MessageStatus.Delivered;

                            if (!message.appMessageId.HasValue)
                            {
                                chatMessage.MessageGuid = new Guid();
                            }
                            else
                            {
                                chatMessage.MessageGuid = message.appMessageId.Value;
                            }

                            if (message.senderType.Equals((int)SenderType.Candidate))
                            {
                                chatMessage.SenderType = SenderType.Candidate;
                            }
                            else
                            {
                                chatMessage.SenderType = SenderType.Employer;
                            }

                            chatMessageList.Add(chatMessage);
                             
                        }

                        // If the response repeats a dialog id, the later message list replaces the
                        // earlier one, while the dialog model list still gets both entries.
                        if (dialogAndMessagesDict.ContainsKey(dialog.dialogId))
                        {
                            dialogAndMessagesDict.Remove(dialog.dialogId);
                        }
                        dialogAndMessagesDict.Add(dialog.dialogId, chatMessageList);
                    }

                    dialogModelList.Add(dialogModel);

                }
            }
            return new Tuple<List<ChatDialogModel>, Dictionary<int, List<ChatMessageModel>>>(dialogModelList, dialogAndMessagesDict);
        }
      
        /// <summary>
        /// Fetches messages for several dialogs in one call; each tuple is (dialogId,
        /// sinceMessageId).
        /// </summary>
        public async Task<Tuple<List<ChatDialogModel>,Dictionary<int, List<ChatMessageModel>>>> GetChatMessagesForDialogs(List<Tuple<int, int>> dialogsWithSinceMessageIds)
        {

            ChatFilterMessagesForDialogsRequest request = new ChatFilterMessagesForDialogsRequest();

            request.MessageFilter = new List<ChatDialogFilterDialog>();
            // Builds a log-only string of the ids; dialogs 4 and 9 produce "-4-9", and an empty
            // input logs an empty id list while still posting an empty filter.
            StringBuilder builder = new StringBuilder();

            foreach (var dialogWithFilter in dialogsWithSinceMessageIds)
            {
                ChatDialogFilterDialog filter = new ChatDialogFilterDialog();
                filter.DialogId = dialogWithFilter.Item1;
                builder.Append("-");
                builder.Append(filter.DialogId);
                filter.SinceMessageId = dialogWithFilter.Item2;
                request.MessageFilter.Add(filter);
            }

            Logger.Log(nameof(ChatServiceAgent), $"Requesting messages for dialog ids: {builder}");


            Uri serviceUri = UriFactory.GetUris(global::Core.APIManagement.Chat.GetChatMessagesForDialogsAndSinceMessageIds);

            var response = await RestClientFactory.Client(AppService.Chat).PostAsync<ChatFilterMessagesForDialogsRequest, ChatDialogsAndMessagesResponse>
                            (serviceUri, request);

            ValidateResponse(response.Responses);


            List<ChatDialogModel> dialogModelList = new List<ChatDialogModel>();
            Dictionary<int, List<ChatMessageModel>> dialogAndMessagesDict = new Dictionary<int, List<ChatMessageModel>>();




            if (response.dialogs != null)
            {
                foreach (ChatDialogs dialog in response.dialogs)
                {
                    Logger.Log("ChatService agent", $"{dialog.messages?.Count ?? 0} messages downloaded for dialog {dialog.dialogId}");

                    ChatDialogModel dialogModel = new ChatDialogModel();
                    dialogModel.Dialogid = dialog.dialogId;
                    // NewmessageCount here comes from the response's count field; the name and
                    // company fields that the full download fills are left unset.
                    dialogModel.NewmessageCount = dialog.count;
                    dialogModel.OpponentimagePath = "ChatProfileIcondefault.png";




                    if (dialog.messages != null)
                    {

                        List<ChatMessageModel> chatMessageList = new List<ChatMessageModel>();




                        foreach (ChatMessage message in dialog.messages)
                        {

                            ChatMessageModel chatMessage = new ChatMessageModel();

                            chatMessage.AttachmentUrl = message.attachmentUrl != null && Uri.IsWellFormedUriString(message.attachmentUrl, UriKind.Absolute) ? message.attachmentUrl : string.Empty;
                            chatMessage.DialogId = dialogModel.Dialogid;
                            chatMessage.FromUserId = message.fromUserId;
                            chatMessage.HasRead = message.hasRead;
                            chatMessage.MessageId = message.messageId;
                            chatMessage.MessageText = message.messageText;
                            chatMessage.ReadDate = message.readDate;
                            chatMessage.SendDate = message.sendDate;
                            chatMessage.ToUserId = message.toUserId;
                            chatMessage.Status = (int)MessageStatus.Delivered;

                            if (!message.appMessageId.HasValue)
                            {
                                chatMessage.MessageGuid = new Guid();
                            }
                            else
                            {
                                chatMessage.MessageGuid = message.appMessageId.Value;
                            }

                            if (message.senderType.Equals((int)SenderType.Candidate))
                            {
                                chatMessage.SenderType = SenderType.Candidate;
                            }
                            else
                            {
                                chatMessage.SenderType = SenderType.Employer;
                            }

                            chatMessageList.Add(chatMessage);

                            // This is overwritten for each message, so it ends as the local send
                            // time of the last message in response order; a dialog with no
                            // messages keeps the default value.
                            dialogModel.LastdateTime = message.sendDate.LocalDateTime;

                        }

                        // Dictionary.Add throws ArgumentException if a dialog id appears twice in
                        // the response, unlike the replace-on-duplicate handling in
                        // GetAllChatDialogsAndMessages.
                        dialogAndMessagesDict.Add(dialog.dialogId, chatMessageList);
                               
                    }

                    dialogModelList.Add(dialogModel);

                }
            }

            return new Tuple<List<ChatDialogModel>, Dictionary<int, List<ChatMessageModel>>>(dialogModelList, dialogAndMessagesDict);
        }

         /// <summary>
         /// Registers a realtime connection id with the chat server and reports success as a bool.
         /// </summary>
         public async Task<bool> SendConnectionIdForMapping(String connectionId)
        {
            bool status = false;
            ChatConnectionRegisterRequest request = new ChatConnectionRegisterRequest();
            request.connectionId = connectionId;

            Uri serviceUri = UriFactory.GetUri(global::Core.APIManagement.Chat.SetConnectionIdForMapping,null,null,true);

            // If the "isAlreadyLoggedIn" setting is anything other than "1", no request is sent
            // and the method returns false.
            if(Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                var response = await RestClientFactory.Client(AppService.Chat).PostAsync<ChatConnectionRegisterRequest, global::Core.Base.BaseResponse>(serviceUri, request);

                ValidateResponse(response.Responses);

            

                // Success is decided only by the first Responses entry having the status code text
                // "200", so that list must be non-empty when this line is reached.
                if (response.Responses[0].StatusCode.Equals("200"))
                {
                    status = true;
                }
                return status;
            }
            return false;


         }
        
        /// <summary>
        /// Keeps a picture the candidate sends in the chat database under its message guid.
        /// </summary>
        public void InsertBlobToLocalStorage(byte[] blob, string mesgGuid, int dialogId)
        {
            // Creates a new database agent on each call; note that the argument order here is
            // dialogId, guid, then blob.
            new DraveRel.Data.Implementation.ChatDBAgent().InsertBlobMessage(dialogId, mesgGuid, blob);
        }
    }

    /// <summary>
    /// HTTP pipeline step that gives each outgoing request its own correlationId header.
    /// </summary>
    public class CustomHttpClientHandler : DelegatingHandler
    {
        public CustomHttpClientHandler(HttpMessageHandler innerHandler) : base(innerHandler) { }

        /// <summary>
        /// With this constructor no InnerHandler is set; one must be assigned before sending,
        /// because a DelegatingHandler throws InvalidOperationException without it.
        /// </summary>
        public CustomHttpClientHandler() : base() { }


        protected override System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(
                                                    System.Net.Http.HttpRequestMessage request,
                                                    System.Threading.CancellationToken cancellationToken)
        {

            // Any existing correlationId is removed first, because Headers.Add would otherwise
            // append a second value instead of replacing the first.
            if (request.Headers.Contains("correlationId"))
            {
                request.Headers.Remove("correlationId");
            }
            // A new GUID is created for every send, so a request that is sent again through this
            // handler gets a different correlationId.
            request.Headers.Add("correlationId", System.Guid.NewGuid().ToString());
            return base.SendAsync(request, cancellationToken);
        }
    }
}
