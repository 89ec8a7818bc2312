/*
 * One chat message: sender and recipient user ids, dialog id, text, optional attachment URL, send
 * and read timestamps with a read flag, sender type, a GUID and an integer status.
 */
using DraveRel.ServiceModels;
using System;

namespace DraveRel.Candidate.Models
{
    public class ChatMessageModel
    {
        public int MessageId { get; set; }
        public int ToUserId { get; set; }
        public DateTimeOffset SendDate { get; set; }
        public bool HasRead { get; set; }
        /// <summary>
        /// Non-nullable, so a message that has not been read holds default(DateTimeOffset); check
        /// HasRead before using it.
        /// </summary>
        public DateTimeOffset ReadDate { get; set; }
        public string MessageText { get; set; }
        public string AttachmentUrl { get; set; }
        public int DialogId { get; set; }
        public int FromUserId { get; set; }
        public SenderType SenderType { get; set; }
        public Guid MessageGuid { get; set; }
        public int Status { get; set; }
    }

    
}
