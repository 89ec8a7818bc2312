/*
 * sqlite-net row class for one chat message, tied to its dialog by DialogId. ID is the local
 * auto-increment key, and Database finds rows by DialogId together with MessageId or MessageGuid.
 */
using SQLite;
using System;
using DraveRel;
namespace Core.SQLite.Tables
{
    public class MessageTable
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int DialogId { get; set; }
        public int MessageId { get; set; }
        public int ToUserId { get; set; }
        public DateTimeOffset SendDate { get; set; }
        public bool HasRead { get; set; }
        public DateTimeOffset ReadDate { get; set; }
        public string MessageText { get; set; }
        public string AttachmentUrl { get; set; }    	   
        public int FromUserId { get; set; }
        public SenderType SenderType { get; set; }
        public string MessageGuid { get; set; }
        public int Status { get; set; }
    }
}
