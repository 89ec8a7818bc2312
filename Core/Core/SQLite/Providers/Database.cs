/*
 * Local SQLite store for chat dialogs, messages and blob messages, reached through one lazily
 * created instance. IntializeDataBaseConnection must run before any other method: it opens the
 * connection and creates the three tables, and the other methods use the connection without
 * checking it. The insert-or-update methods read a whole table into memory, check each incoming
 * row against that snapshot, then insert new rows or update matches with raw SQL, passing
 * DateTimeOffset values as their Ticks. Reads likewise load full tables and filter in memory, so
 * their cost grows with table size rather than with the result.
 */
using Core.SQLite.Interfaces;
using Core.SQLite.Tables;
using DraveRel.Core;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Core.SQLite.Providers
{
    public class Database
    {
        SQLiteAsyncConnection database;
        private static Database instance;

        /// <summary>
        /// Creates the instance on first call and returns it afterwards; the private constructor
        /// keeps other code from making more.
        /// </summary>
        public static Database Instance()
        {
            if (instance == null)
            {
                instance = new Database();
            }
            return instance;
        }

        private Database()
        {
        }

        public async Task IntializeDataBaseConnection()
        {
            // The file path comes from the platform's ISqlite implementation through
            // DependencyService; it is fetched on every call, even when the connection already
            // exists.
            var path = DependencyService.Get<ISqlite>().GetDataBasePath();
            // Repeated calls are harmless: the connection and tables are set up only the first
            // time for this instance.
            if (database == null)
            {
                database = new SQLiteAsyncConnection(path);
               await database.CreateTableAsync<DialogTable>();
               await database.CreateTableAsync<MessageTable>();
               await database.CreateTableAsync<BlobMessageTable>();
            }
        }

        /// <summary>
        /// Empties the three tables but keeps their schema. Any failure is logged and swallowed, so
        /// the caller is not told, and deletes that already ran are not undone.
        /// </summary>
        public async Task ResetAllChatTable()
        {
            try
            {
                await database.ExecuteAsync("DELETE FROM MessageTable");
                await database.ExecuteAsync("DELETE FROM DialogTable");
                await database.ExecuteAsync("DELETE FROM BlobMessageTable");
            }
            catch (Exception ex)
            {
                Logger.Log("Database:ResetAllChatTable", ex);
            }
        }

        /// <summary>
        /// Matches on Dialogid, not the Id primary key. Existing dialogs get only NewmessageCount,
        /// LastdateTime and CandidateProfileImagePath rewritten, and other columns keep their
        /// stored values. The snapshot is taken once before the loop, so two entries in dialogList
        /// with the same new Dialogid are both inserted.
        /// </summary>
        public async Task InsertOrUpdateToDialogTables(IEnumerable<DialogTable> dialogList)
        {
            List<DialogTable> listOfDialogs = await database.Table<DialogTable>().ToListAsync();

            foreach (DialogTable dialog in dialogList)
            {
                if (!listOfDialogs.Where(t => t.Dialogid == dialog.Dialogid).Any())
                {
                    await database.InsertAsync(dialog);
                }
                else
                {
                    await database.ExecuteAsync("UPDATE DialogTable SET  NewmessageCount=?,LastdateTime=?,CandidateProfileImagePath=? WHERE Dialogid=?", dialog.NewmessageCount, dialog.LastdateTime.Ticks, dialog.CandidateProfileImagePath, dialog.Dialogid);
                }
            }
        }

        public async Task InsertOrUpdateToMessageTables(IEnumerable<MessageTable> messageList)
        {
            List<MessageTable> listOfMessages = await database.Table<MessageTable>().ToListAsync();
            // The initial table read sits outside this try, so its failure reaches the caller. An
            // exception from any row ends the loop, is logged and is not rethrown, so later rows
            // are skipped.
            try
            {
                foreach (MessageTable message in messageList)
                {
                    // A match is found by DialogId and MessageId, while the UPDATE below selects
                    // rows by DialogId and MessageGuid and also rewrites MessageId from the
                    // incoming message.
                    if (!listOfMessages.Where(t => t.DialogId == message.DialogId && t.MessageId == message.MessageId).Any())
                    {
                        await database.InsertAsync(message);
                    }
                    else
                    {
                        await database.ExecuteAsync("UPDATE MessageTable SET AttachmentUrl=?, SendDate=?, ReadDate=?, Status=?, MessageId=? WHERE DialogId=? AND MessageGuid=?", message.AttachmentUrl, message.SendDate.Ticks, message.ReadDate.Ticks, message.Status, message.MessageId, message.DialogId, message.MessageGuid);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("Ignored Exception", e);
            }
        }

        /// <summary>
        /// Only updates; when no stored dialog has this Dialogid, nothing is written and no row is
        /// inserted.
        /// </summary>
        public async Task UpdateChatDialog(DialogTable dialog)
        {
            List<DialogTable> listOfDialogs = await database.Table<DialogTable>().ToListAsync();
            if (listOfDialogs.Where(t => t.Dialogid == dialog.Dialogid).Any())
            {
                Logger.Log("Database", "Updating dialog "+dialog.Dialogid+" with count and last message time");
                await database.ExecuteAsync("UPDATE DialogTable SET  NewmessageCount=?,LastdateTime=?,CandidateProfileImagePath=? WHERE Dialogid=?", dialog.NewmessageCount, dialog.LastdateTime.Ticks, dialog.CandidateProfileImagePath, dialog.Dialogid);
            }
        }

        public async Task<List<DialogTable>> ReadAllDialogTables()
        {
            return await database.Table<DialogTable>().ToListAsync();
        }

        public async Task<List<MessageTable>> ReadAllMessageTables()
        {
            return await database.Table<MessageTable>().ToListAsync();
        }

        /// <summary>
        /// Skips the insert only when a row has both the same MessageGuid and MessageId. For
        /// example, a row stored with guid g and MessageId 0 does not block inserting g with
        /// MessageId 5, which creates a second row.
        /// </summary>
        public async Task InsertChatMessage(MessageTable message)
        {
            List<MessageTable> messages = await database.Table<MessageTable>().ToListAsync();
            if (messages == null || !messages.Where(t=> t.MessageGuid == message.MessageGuid && t.MessageId == message.MessageId).Any())
            {
                await database.InsertAsync(message);
            }
        }

        /// <summary>
        /// Every row with this DialogId and MessageGuid receives the new MessageId and status.
        /// </summary>
        public async Task UpdateChatMessageId(int mesgId, int dialogId, string messageGuid, int status)
        {
            await database.ExecuteAsync("UPDATE MessageTable SET MessageId=?, Status=? WHERE DialogId=? AND MessageGuid=?", mesgId, status, dialogId, messageGuid);
        }

        public async Task UpdateChatMessageUrl(string url, string messageGuid, int dialogId)
        {
            await database.ExecuteAsync("UPDATE MessageTable SET AttachmentUrl=? WHERE DialogId=? AND MessageGuid=?", url, dialogId, messageGuid);
        }

        /// <summary>
        /// Loads the whole table and filters in memory. It keeps only rows whose MessageId is
        /// greater than sinceMessageId.
        /// </summary>
        public async Task<List<MessageTable>> ReadChatMessages(int dialogId, int sinceMessageId)
        {
            List<MessageTable> messages = await database.Table<MessageTable>().ToListAsync();
            // Example: sinceMessageId 10 returns only rows of the dialog with MessageId 11 and up.
            // With 0, rows whose MessageId is 0 or below are left out.
            return messages.FindAll(t => t.DialogId == dialogId && t.MessageId > sinceMessageId);
        }

        /// <summary>
        /// Returns every message of the dialog in the order the table read yields them; no sorting
        /// is applied.
        /// </summary>
        public async Task<List<MessageTable>> ReadChatMessages(int dialogId)
        {
            List<MessageTable> messages = await database.Table<MessageTable>().ToListAsync();
            return messages.FindAll(t => t.DialogId == dialogId);
        }

        /// <summary>
        /// Inserts without checking, so two calls with the same MessageGuid store two rows.
        /// </summary>
        public async Task InsertBlobMessage(BlobMessageTable blobMesg)
        {
            await database.InsertAsync(blobMesg);
        }

        /// <summary>
        /// Returns string.Empty when no row has the guid. The in-memory scan runs first, so
        /// GetAsync is asked for a row only once a match is known to exist.
        /// </summary>
        public async Task<string> GetBlobMessage(string mesgGuid)
        {
            List<BlobMessageTable> messages = await database.Table<BlobMessageTable>().ToListAsync();
            if (messages != null && messages.Where(t => t.MessageGuid == mesgGuid).Any())
            {
                var item = await database.GetAsync<BlobMessageTable>(o => o.MessageGuid.Equals(mesgGuid));
                return item.BlobMessage;
            }
            return string.Empty;
        }
    }
}
