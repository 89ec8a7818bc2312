/*
 * A chat dialog with its client, planner and client chat ids, a chat type and a participant list.
 * Each Chatcandidate carries its own DialogId string next to its candidate ids.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class ChatDialog
    {
        public string DialogId { get; set; }
        public string ClientId { get; set; }
        public string PlannerId { get; set; }
        public string ChatType { get; set; }
        public string ClientChatId { get; set; }
        public List<Chatcandidate> Participants { get; set; }
    }

    public class Chatcandidate
    {
        public string CandidateChatId { get; set; }
        public string DialogId{ get; set; }
        public string CandidateId { get; set; }

    }
}
