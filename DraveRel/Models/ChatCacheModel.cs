/*
 * Holds two lookup tables keyed by integer: one maps each key to a chat dialog, and the other maps
 * each key to a list of chat messages.
 */
using System.Collections.Generic;
using DraveRel.Candidate.Models;

namespace DraveRel.Models {
    /// <summary>
    /// Chat cache model.
    /// </summary>
    internal class ChatCacheModel
    {
        public Dictionary<int, ChatDialogModel> DialogTable;
        public Dictionary<int,List<ChatMessageModel>> MessageTable;
    }
}
