/*
 * Request body for sending a chat message: text, an attachment URL, the target dialog, the sender
 * id and type, and an optional Guid AppMessageId.
 */
using System;
namespace DraveRel.ServiceModels
{
    public class ChatSendMessageRequest
    {
        public string messageText { get; set; }
        public string AttachmentUrl { get; set; }
        public int ChatDialogId { get; set; }
        public int SenderId { get; set; }
        public int SenderType { get; set; }
        public Guid? AppMessageId { get; set; }
    }
}
