/*
 * Two response models with the same shape, a total count and a dialog list, that differ only in
 * element type: ChatDialogs versus AllNewChatDialogs.
 */
using System.Collections.Generic;
using DraveRel.Candidate.ServiceModels;
namespace DraveRel.ServiceModels
{
    public class ChatDialogsAndMessagesResponse : global::Core.Base.BaseResponse
    {
        public int total { get; set; }
        public List<ChatDialogs> dialogs { get; set; }

    }
    public class AllChatDialogsAndMessagesResponse : global::Core.Base.BaseResponse
    {
        public int total { get; set; }
        public List<AllNewChatDialogs> dialogs { get; set; }

    }
}
