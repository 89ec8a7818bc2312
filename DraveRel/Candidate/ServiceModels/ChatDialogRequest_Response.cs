/*
 * Shapes for fetching chat dialogs: ChatDialogRequest names the candidate, user type, a creation
 * date and two counts, and ChatDialogResponse returns ChatDialogs entries, each carrying its
 * messages, dialog and staff request IDs, new-message count and last-accessed time.
 * AllNewChatDialogs has the same fields but names its message list chatMessages, so it reads JSON
 * with that key in place of messages.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ChatDialogRequest
    {
        public int CandidateId { get; set; }
        public int UserType { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        /// <summary>
        /// Both counts default to 0 when not set.
        /// </summary>
        public int FetchSize { get; set; }
        public int SkipSize { get; set; }
    }

    public class ChatDialogResponse : BaseResponse
    {
        public List<ChatDialogs> chatDialogs { get; set; }
    }

    /// <summary>
    /// Derives from BaseResponse even though it sits inside ChatDialogResponse's list, so each
    /// dialog entry also has the BaseResponse members.
    /// </summary>
    public class ChatDialogs : BaseResponse
    {
        public List<ChatMessage> messages { get; set; }
        public string EventName { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public string CompanyName { get; set; }
        public string ShortName { get; set; }
        public int NewMessageCount { get; set; }
        public int StaffRequestId { get; set; }
        public int dialogId { get; set; }
        public int count { get; set; }
        public DateTimeOffset lastAccessedMessageTime { get; set; }
        public bool isActive { get; set; }


    }
    public class AllNewChatDialogs : BaseResponse
    {
        public List<ChatMessage> chatMessages { get; set; }
        public string EventName { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public string CompanyName { get; set; }
        public string ShortName { get; set; }
        public int NewMessageCount { get; set; }
        public int StaffRequestId { get; set; }
        public int dialogId { get; set; }
        public int count { get; set; }
        public DateTimeOffset lastAccessedMessageTime { get; set; }
        public bool isActive { get; set; }


    }
}
