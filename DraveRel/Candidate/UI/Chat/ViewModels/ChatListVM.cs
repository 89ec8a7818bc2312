/*
 * Turns the chat service's cached dialogs into list rows and keeps them current. SubscribeEvents
 * hooks the service's ChatListEvent, and its handler rebuilds every row on the main thread through
 * UpdateDialogFromCache. The refresh command only asks the service to fetch and save all dialogs,
 * then stops the spinner; it never touches the rows itself. GetChatDialogForTemplate maps a tapped
 * row back to its cached dialog by id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Chat.ViewModels
{
    /// <summary>
    /// The chat list: the cached dialogs as rows, newest first, refreshed whenever the chat
    /// service reports a change and on pull to refresh.
    /// </summary>
    public class ChatListVM : BaseViewModel
    {
        /// <summary>
        /// Never edited in place: UpdateDialogFromCache swaps in a new collection, and the setter's
        /// change notification makes the list rebind.
        /// </summary>
        private ObservableCollection<ChatDialogTemplateModel> chatList = new ObservableCollection<ChatDialogTemplateModel>();
        private bool chatListRefreshing;
        private bool emptyLayoutVisible;

        public ChatListVM()
        {
            // A failed fetch is only logged, never shown to the user. The finally block clears
            // ChatListRefreshing on every path, so the pull-to-refresh spinner stops even after an
            // error.
            RefreshListCommand = new Command(async () =>
            {
                try
                {
                    await ChatService.Instance().GetAllDialogsMessagesAndSave();
                }
                catch (Exception ex)
                {
                    Logger.Log("ChatList refresh", ex, AppLogLevel.Error);
                }
                finally
                {
                    ChatListRefreshing = false;
                }
            });
        }

        public ICommand RefreshListCommand { get; }

        public ObservableCollection<ChatDialogTemplateModel> ChatList
        {
            get { return chatList; }
            set { chatList = value; OnPropertyChanged("ChatList"); }
        }

        public bool ChatListRefreshing
        {
            get { return chatListRefreshing; }
            set { chatListRefreshing = value; OnPropertyChanged("ChatListRefreshing"); }
        }

        public bool EmptyLayoutVisible
        {
            get { return emptyLayoutVisible; }
            set { emptyLayoutVisible = value; OnPropertyChanged("EmptyLayoutVisible"); }
        }

        /// <summary>
        /// Rebuilds the rows from the chat service's cache; with no dialog the empty layout shows.
        /// </summary>
        public void UpdateDialogFromCache()
        {
            // The Select is lazy and runs once, when the new collection copies it. The row's logo
            // uses the long opponent name, falling back to the short one. The server's
            // DisplayDateTime text wins when present. Otherwise the local LastdateTime shows as a
            // short time ("t") for today and as a short date ("d") for any other day.
            var rows = ChatService.Instance().GetAllCachedChatDialogs().Select(dialog => new ChatDialogTemplateModel
            {
                Dialogid = dialog.Dialogid,
                Logo = Initials(dialog.OpponentLongName ?? dialog.OpponentName),
                OpponentName = dialog.OpponentName,
                EventName = dialog.EventName,
                LastMessage = ChatService.Instance().GetLatestChatMessageText(dialog.Dialogid),
                DisplayDateTime = dialog.DisplayDateTime ?? (dialog.LastdateTime.LocalDateTime.Date == DateTime.Today ? dialog.LastdateTime.LocalDateTime.ToString("t") : dialog.LastdateTime.LocalDateTime.ToString("d")),
                NewmessageCount = dialog.NewmessageCount,
                CountVisible = dialog.NewmessageCount > 0
            });
            ChatList = new ObservableCollection<ChatDialogTemplateModel>(rows);
            // An empty cache leaves zero rows, which turns the empty layout on; any row turns it
            // off again.
            EmptyLayoutVisible = ChatList.Count == 0;
        }

        /// <summary>
        /// First letters of at most two words, upper case.
        /// </summary>
        private static string Initials(string name)
        {
            // RemoveEmptyEntries skips doubled spaces, and a null or blank name yields no words,
            // so the result is an empty string. For example, "  anna   maria lopez" gives "AM".
            var words = (name ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Concat(words.Take(2).Select(word => word.Substring(0, 1))).ToUpper();
        }

        public void SubscribeEvents()
        {
            // Removed first, so the subscription made on every appearance never doubles.
            ChatService.Instance().ChatListEvent -= ChatListChanged;
            ChatService.Instance().ChatListEvent += ChatListChanged;
        }

        public void UnSubScribeEvents()
        {
            // Removing a handler that is not attached does nothing, so this is harmless even
            // without an earlier SubscribeEvents.
            ChatService.Instance().ChatListEvent -= ChatListChanged;
        }

        private void ChatListChanged(object sender, EventArgs e)
        {
            // The rebuild is marshalled to the main thread because it replaces the bound
            // collection, whichever thread raised the event.
            Device.BeginInvokeOnMainThread(UpdateDialogFromCache);
        }

        public ChatDialogModel GetChatDialogForTemplate(ChatDialogTemplateModel template)
        {
            // Matches on Dialogid and returns null when the cache no longer holds that dialog.
            return ChatService.Instance().GetAllCachedChatDialogs().FirstOrDefault(dialog => dialog.Dialogid == template.Dialogid);
        }

        public void CreateMessageTableIFitsNotExistInCache(int dialogId)
        {
            ChatService.Instance().CreateItemInMessageCache(dialogId);
        }
    }
}
