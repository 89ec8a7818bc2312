/*
 * Display data for one chat dialog in a list: opponent names and image, event name, unread count
 * with a CountVisible flag, timestamps, logo, and staff request and job order ids. Dialogid is an
 * int here, while ChatDialog.DialogId is a string.
 */
using DraveRel.ServiceModels;
using System;

namespace DraveRel.Candidate.Models
{
    public class ChatDialogModel
    {
        public string OpponentName { get; set; }
        public string OpponentLongName { get; set; }
        public string OpponentimagePath {get;set;}
        public string EventName { get; set; }
        public int NewmessageCount { get; set; }
        public int Dialogid { get; set; }
        public bool CountVisible { get; set; }
        public DateTimeOffset LastdateTime { get; set; }
        public DateTimeOffset CreatedTime { get; set; }
        public string Logo { get; set; }
        public int StaffRequestId { get; set; }
        /// <summary>
        /// Preformatted text, kept separately from LastdateTime and CreatedTime.
        /// </summary>
        public string DisplayDateTime { get; set; }
        public int JobOrderId { get; set; }
        public bool IsActive { get; set; }
    }
}
