/*
 * Response to sending a chat message: a status flag, the message id, recipient ids and a
 * non-nullable appMessageId Guid.
 */
using System;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class ChatSendMessageResponse : global::Core.Base.BaseResponse
    {
        public bool Status { get; set; }
        public int messageId { get; set; }
        public List<int> recipientIDs { get; set; }
        public Guid appMessageId { get; set; }
    }
}
