/*
 * Shapes for reading chat messages: a request for one dialog with a since-message ID and a date
 * window, a batch filter listing several dialog and message-ID pairs, and a response carrying
 * ChatMessage entries.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ChatMessageRequest
    {
        public int DialogId { get; set; }        
        public int SinceMessageId { get; set; }
        public DateTimeOffset SinceDate { get; set; }
        public DateTimeOffset BeforeDate { get; set; }
    }

    public class ChatFilterMessagesForDialogsRequest {
        /// <summary>
        /// A public field rather than a property, so a serializer that reads only properties would
        /// skip it.
        /// </summary>
        public List<ChatDialogFilterDialog> MessageFilter;
    }

    public class ChatDialogFilterDialog
    {
        public int DialogId { get; set; }
        public int SinceMessageId { get; set; }
    }

    public class ChatMessageResponse : BaseResponse
    {
        public  List<ChatMessage> chatMessages ;
    }
    public class ChatMessage 
    {
        public string  messageText  { get; set; }
        public string attachmentUrl{ get; set; }
        public int  fromUserId  { get; set; }
        public int  messageId  { get; set; }
        /// <summary>
        /// Nullable, so a message may carry no app-side ID.
        /// </summary>
        public Guid? appMessageId { get; set; }
        public int toUserId { get; set; }
        public DateTimeOffset  sendDate  { get; set; }
        public bool  hasRead  { get; set; }
        /// <summary>
        /// Not nullable, so when unset it holds DateTime.MinValue.
        /// </summary>
        public DateTime  readDate  { get; set; }
        public int  senderType  { get; set; }
        public int dialogId { get; set; }
    }
}
