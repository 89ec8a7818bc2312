/*
 * sqlite-net row class for a chat dialog. Id is the auto-incremented local key, while Database
 * finds and updates dialogs by Dialogid.
 */
using SQLite;
using System;
namespace Core.SQLite.Tables
{
    public class DialogTable
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string ClientName { get; set; }
        public string ClientimagePath { get; set; }
        public string EventName { get; set; }
        public string RoleName { get; set; }
        public int NewmessageCount { get; set; }
        /// <summary>
        /// Not declared unique in the schema; uniqueness depends on the checks in Database's
        /// insert-or-update methods.
        /// </summary>
        public int Dialogid { get; set; }
        /// <summary>
        /// Database's raw UPDATE statements write this column as the value's Ticks.
        /// </summary>
        public DateTimeOffset LastdateTime { get; set; }
        public DateTimeOffset CreatedTime { get; set; }
        public int StaffRequestId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int JobOrderId { get; set; }
        public int ClientId { get; set; }
        public int VenueId { get; set; }
        public int CandidateId { get; set; }
        public string CandidateProfileImagePath { get; set; }
        public bool IsActive { get; set; }
    }
}
