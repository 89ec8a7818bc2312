/*
 * View model for one chat dialog's detail screen. It turns the chat service's message models into
 * display rows held in Messages, where index 0 is the newest row. The constructor fills in the
 * opponent's initials and event name, then loads messages from the service's cache, or fetches
 * them in the background when the cache is empty, and adds date separator rows between days. It
 * then subscribes to the service's ActiveChatEvent so that later cache updates are merged in by id
 * or guid. SendMessage shows an outgoing row at once and queues the message. Callers must call
 * UnSubscribeEvent to detach the handler.
 */
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.UI.Chat.ViewModels;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Chat.ViewModels
{
    public partial class ChatDetailVM : BaseViewModel
    {
        /// <summary>
        /// One display row: either a chat message copied from a ChatMessageModel or a date
        /// separator that carries only DateTimeDisplay and the dateTime type.
        /// </summary>
        public class ChatTemplateMessageModel
        {
            /// <summary>
            /// MessageId
            /// </summary>
            public int MessageId { get; set; }
            /// <summary>
            /// To User Id
            /// </summary>
            public int ToUserId { get; set; }
            /// <summary>
            /// Send Date
            /// </summary>
            public DateTimeOffset SendDate { get; set; }
            /// <summary>
            /// Has Read
            /// </summary>
            public bool HasRead { get; set; }
            /// <summary>
            /// Read Date
            /// </summary>
            public DateTimeOffset ReadDate { get; set; }
            /// <summary>
            /// Messagetext
            /// </summary>
            public string MessageText { get; set; }
            /// <summary>
            /// Attachment Url
            /// </summary>
            public string AttachmentUrl { get; set; }
            /// <summary>
            /// Dialogid
            /// </summary>
            public int DialogId { get; set; }
            /// <summary>
            /// From User Id
            /// </summary>
            public int FromUserId { get; set; }
            /// <summary>
            /// Picks the row template: text or image, incoming or outgoing, or a date separator.
            /// </summary>
            public UIMessageType messageTemplateType { get; set; }
            /// <summary>
            /// Holds a lower-cased short local time for a message row, or the day label for a
            /// separator row.
            /// </summary>
            public string DateTimeDisplay { get; set; }
            /// <summary>
            /// Built from the attachment URL for received images, or from in-memory bytes for
            /// images sent from this screen.
            /// </summary>
            public ImageSource ImageSource { get; set; }
            public SenderType SenderType { get; set; }
            /// <summary>
            /// GenerateMessageTemplate always sets these two flags to false; SendMessage sets
            /// AttachmentDownloadedStatus to true because the image bytes are already in memory.
            /// </summary>
            public bool DisplayLoadingRing { get; set; }
            public bool AttachmentDownloadedStatus { get; set; }
            /// <summary>
            /// The client-side guid. It is used to match a message queued here with its later
            /// cached copy, so the same message is not shown twice.
            /// </summary>
            public Guid? MesageGuid { get; set; }
        }

        #region Nested Enums
        /// <summary>
        /// Chooses the row template for each display row.
        /// </summary>
        public enum UIMessageType
        {
            Outgoing,
            Incoming,
            IncomingImage,
            OutgoingImage,
            dummy,
            /// <summary>
            /// Used for the day separator rows added by AddMessagesToDisplay.
            /// </summary>
            dateTime
        }
        #endregion
    }
    public partial class ChatDetailVM
    {
        private int _dialogId;
        private ObservableCollection<ChatTemplateMessageModel> _messages;
        /// <summary>
        /// Guids of the messages this view model has queued, recorded in SendMessage.
        /// </summary>
        private readonly List<Guid> _mesgGuidList = new List<Guid>();
        private string _opponentLogo;
        private string _opponentProfileName;
        private string _eventName;
        /// <summary>
        /// While AddMessagesToDisplay walks messages from newest to oldest, this holds the send
        /// date of the last row added. Each separator is labelled with this date.
        /// </summary>
        private DateTimeOffset _lastAddedDateOfMessageInMessageList;
        /// <summary>
        /// Local calendar date of the last separator decided on, so each earlier day gets only one
        /// separator.
        /// </summary>
        private DateTimeOffset _lastAddedDateofDateTemplateInMessageList;
        private bool _emptyChatMessageVisible;
        /// <summary>
        /// Copied from the dialog data; it limits EmptyChatMessageVisible.
        /// </summary>
        private bool _isActive;

        #region Public Properties
        public int DialogId
        {
            get { return _dialogId; }
            set
            {
                if (_dialogId != value)
                {
                    _dialogId = value;
                    OnPropertyChanged("DialogId");
                }
            }
        }
        public ObservableCollection<ChatTemplateMessageModel> Messages
        {
            get
            {
                return _messages;
            }
            set
            {
                // The assignment and its change notification run on the main thread, so a bound
                // list view is never swapped from a background thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _messages = value;
                    OnPropertyChanged("Messages");
                });
            }
        }
        public Command<string> LongPressedClipboard { get; }
        public Command<ChatMessageEventArgs> SendMessageCommand { get; }

        public string OpponentLogo
        {
            get { return _opponentLogo; }
            set
            {
                _opponentLogo = value;
                OnPropertyChanged("OpponentLogo");
            }
        }
        public string OpponentProfileName
        {
            get { return _opponentProfileName; }
            set
            {
                _opponentProfileName = value;
                OnPropertyChanged("OpponentProfileName");
            }
        }
        public string EventName
        {
            get { return _eventName; }
            set
            {
                _eventName = value;
                OnPropertyChanged("EventName");
            }
        }
        public bool EmptyChatMessageVisible
        {
            get { return _emptyChatMessageVisible; }
            set
            {
                // The empty-chat message is shown only for an active dialog. On an inactive
                // dialog, setting true still stores false.
                _emptyChatMessageVisible = value && _isActive;
                OnPropertyChanged("EmptyChatMessageVisible");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters. Messages must exist before any rows are added, and _isActive must be
        /// set before EmptyChatMessageVisible is written. SetChatConfig must set DialogId before
        /// GetAllChatMessages reads it.
        /// </summary>
        public ChatDetailVM(ChatDialogModel data)
        {
            Messages = new ObservableCollection<ChatTemplateMessageModel>();
            _isActive = data.IsActive;
            SetUIBasedOnConfig();
            SetChatConfig(data);

            // The command awaits SendMessage, which inserts the outgoing row itself, so the view
            // needs no further call.
            SendMessageCommand = new Command<ChatMessageEventArgs>(async (args) =>
            {
                #region Optimistic rendering
                await SendMessage(args);
                #endregion
            });

            GetAllChatMessages();
        }

        /// <summary>
        /// Derives the logo text from the first letter of at most two words of the opponent's long
        /// name. For example, "anna maria lopez" gives "am", which becomes "AM". A null name gives
        /// an empty logo.
        /// </summary>
        private void SetChatConfig(ChatDialogModel data)
        {
            DialogId = data.Dialogid;
            string opponentLogoText = string.Empty;

            if (data.OpponentLongName != null)
            {
                char[] delimiterChars = { ' ' };

                string[] words = data.OpponentLongName.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                foreach (var word in words)
                {
                    // The check runs before a letter is appended, so the loop stops once two
                    // letters are collected. Empty entries were removed by the split, so Substring
                    // always has a character to take.
                    if(opponentLogoText.Length >= 2)
                        break;

                    opponentLogoText = opponentLogoText + word.Substring(0, 1);
                }
            }

            OpponentLogo = opponentLogoText?.ToUpper() ?? string.Empty;
            // This writes the backing field, so no OpponentProfileName change notification is
            // raised here.
            _opponentProfileName = data?.OpponentLongName ?? string.Empty;
            EventName = data.EventName;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Uses the cached messages when there are any. Otherwise it fetches from the server in the
        /// background. In both cases it subscribes to ActiveChatEvent at the end, so each call adds
        /// one more subscription.
        /// </summary>
        public void GetAllChatMessages()
        {
            try
            {
                List<ChatMessageModel> serverMessages = ChatService.Instance().GetAllCachedChatMessages(DialogId);

                if (serverMessages != null && serverMessages.Count > 0)
                {
                    List<ChatMessageModel> ServermessageList = new List<ChatMessageModel>();
                    List<ChatMessageModel> messageListQueue = new List<ChatMessageModel>();

                    foreach (ChatMessageModel mesg in serverMessages)
                    {
                        // A message with a non-zero Status is kept unless an earlier kept message
                        // has the same non-zero id. A message with Status 0 goes to the queue list
                        // unless a kept message already carries its guid.
                        if (mesg.Status != 0 && !ServermessageList.Exists(m => m.MessageId.Equals(mesg.MessageId) && mesg.MessageId != 0)) // scenario Message sent from candidate
                        {
                            ServermessageList.Add(mesg);
                        }
                        else if (mesg.Status == 0 && !ServermessageList.Exists(m => m.MessageGuid.Equals(mesg.MessageGuid)))    //Message has not been sent check the queue
                        {
                            messageListQueue.Add(mesg);
                        }
                    }

                    // Display rows are built on the main thread because they change the bound
                    // Messages collection.
                    MainThread.BeginInvokeOnMainThread(() => AddMessagesToDisplay(ServermessageList, messageListQueue));
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            if (serverMessages.Any(t => t.SenderType == SenderType.RECRUITER))
                            {
                                // Only the highest-id recruiter message is sent to MarkAsRead. The
                                // Any check above ensures that Last finds a match and does not
                                // throw.
                                var latestRead = serverMessages.OrderBy(t => t.MessageId).Last(mesg => mesg.SenderType == SenderType.RECRUITER);
                                if (latestRead != null)
                                {
                                    await ChatService.Instance().MarkAsRead(new List<int> { latestRead.MessageId }, DialogId).ConfigureAwait(false);
                                    // The badge is refreshed only after the read mark has been
                                    // awaited, so it reflects the new read state.
                                    DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Ignored Exception", ex);
                        }
                    });
                    
                    
                }
                else
                {
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            // On this path the queue list is passed as null, so only the fetched
                            // server messages are shown.
                            serverMessages = await ChatService.Instance().GetAllChatMessagesSinceMesgId(DialogId);

                            if (serverMessages != null)
                                MainThread.BeginInvokeOnMainThread(() => AddMessagesToDisplay(serverMessages, null));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("GetAllMessagesChatDetail", ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Rethrown Exception", ex);
                throw ex;
            }

            ChatService.Instance().ActiveChatEvent += new EventHandler(ChatMessageRecieved);
        }
        /// <summary>
        /// Adds cached messages whose id or guid is not yet shown, each at index 0, which is the
        /// newest position in the list.
        /// </summary>
        private void UpdateChatDetailWithNewMessages(List<ChatMessageModel> cachedMessages)
        {
            foreach (ChatMessageModel message in cachedMessages)
            {
                // A server message has no guid of its own (Guid.Empty); it is matched by its id.
                if (!Messages.ToList().Where(t => (message.MessageId != 0 && t.MessageId == message.MessageId) || (message.MessageGuid != Guid.Empty && t.MesageGuid == message.MessageGuid)).Any())
                {
                    Messages.Insert(0, GenerateMessageTemplate(message));
                    if (EmptyChatMessageVisible)
                        MainThread.BeginInvokeOnMainThread(() => EmptyChatMessageVisible = false);
                }
            }
        }
        /// <summary>
        /// Handler for ActiveChatEvent. It re-reads the whole cache for this dialog, adds the
        /// messages that are not yet shown, and marks the newest recruiter message as read in the
        /// background. Errors are only logged.
        /// </summary>
        public void ChatMessageRecieved(object sender, EventArgs e)
        {
            try
            {
                List<ChatMessageModel> cachedMessages = ChatService.Instance().GetAllCachedChatMessages(_dialogId);
                if (cachedMessages != null && cachedMessages.Count > 0)
                {
                    UpdateChatDetailWithNewMessages(cachedMessages);

                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            if (cachedMessages.Any(t => t.SenderType == SenderType.RECRUITER))
                            {
                                var latestRead = cachedMessages.OrderBy(t => t.MessageId).Last(mesg => mesg.SenderType == SenderType.RECRUITER);
                                if (latestRead != null)
                                {
                                    await ChatService.Instance().MarkAsRead(new List<int> { latestRead.MessageId }, DialogId).ConfigureAwait(false);
                                    DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("ChatDetail", ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ChatDetail", ex);
            }
        }
        /// <summary>
        /// Appends messages newest first, in descending MessageId order. A separator goes after
        /// each day's group and is labelled with that day. For example, with rows for today 10:00,
        /// yesterday 9:00 and yesterday 8:00, the list becomes [today 10:00, "Today", yesterday
        /// 9:00, yesterday 8:00, yesterday's date].
        /// </summary>
        private void AddMessagesToDisplay(List<ChatMessageModel> model, List<ChatMessageModel> listofmessagesinqueue)
        {
            IOrderedEnumerable<ChatMessageModel> messages = model.OrderByDescending(t => t.MessageId);
            // Starting at now means the first separator added inside the loop is labelled for
            // today's group.
            _lastAddedDateOfMessageInMessageList = DateTime.Now;
            foreach (ChatMessageModel message in messages)
            {
                if (ShouldCreateDateTemplate(message.SendDate))
                {
                    // The label uses the previous message's date, not this message's date, because
                    // the separator closes the newer group that has just been added.
                    string datedetail = GenerateDateTemplateText(_lastAddedDateOfMessageInMessageList);
                    Messages.Add(GenerateDateTemplate(datedetail));
                    _lastAddedDateofDateTemplateInMessageList = message.SendDate.LocalDateTime.Date;
                }

                _lastAddedDateOfMessageInMessageList = message.SendDate;
                Messages.Add(GenerateMessageTemplate(message));

            }

            // Closes the oldest group. If every message is from today, this is the only separator,
            // and it is labelled "Today".
            if (Messages != null && Messages.Count > 0)
            {
                string datedetail = GenerateDateTemplateText(_lastAddedDateOfMessageInMessageList);
                Messages.Add(GenerateDateTemplate(datedetail));
            }

            if (listofmessagesinqueue != null)
            {
                foreach (ChatMessageModel message in listofmessagesinqueue)
                {
                    // Unsent queued messages are inserted at index 0, above the server messages.
                    // Each insert pushes the earlier ones down, so the last queued message ends at
                    // the top.
                    Messages.Insert(0, GenerateMessageTemplate(message));
                }
            }

            if (Messages == null || Messages.Count() < 1)
                EmptyChatMessageVisible = true;
            else
                EmptyChatMessageVisible = false;
        }

        /// <summary>
        /// True only for a message dated before today, by local date, whose day differs from the
        /// day of the last separator. Today's messages therefore never start a separator inside the
        /// loop.
        /// </summary>
        private bool ShouldCreateDateTemplate(DateTimeOffset messageDate)
        {
            if (messageDate.LocalDateTime.Date < DateTime.Today)
            {
                return (messageDate.LocalDateTime.Date != _lastAddedDateofDateTemplateInMessageList);
            }
            return false;
        }

        private string GenerateDateTemplateText(DateTimeOffset date)
        {
            string datedetails = string.Empty;

            // Today's label has only its first letter upper-cased; for example, "TODAY" becomes
            // "Today". A resource string of one character or less leaves the label empty.
            if (date.LocalDateTime.Date == DateTime.Now.Date)
            {
                string today = Localize.GetString("res_cand_myshift_today");
                if (today.Length > 1)
                    datedetails = char.ToUpper(today[0]).ToString() + today.Substring(1).ToLower();
            }
            else
            {
                datedetails = Candidate.Business.DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateDisplayFormat).GetFormattedDateLanguage(date.LocalDateTime);
            }

            return datedetails;
        }

        private ChatTemplateMessageModel GenerateDateTemplate(string datedetails)
        {
            return new ChatTemplateMessageModel
            {
                messageTemplateType = UIMessageType.dateTime,
                DateTimeDisplay = datedetails
            };
        }

        /// <summary>
        /// Maps a service message to a display row. Only an absolute, well-formed attachment URL is
        /// kept and turned into an image source.
        /// </summary>
        private ChatTemplateMessageModel GenerateMessageTemplate(ChatMessageModel model)
        {
            ChatTemplateMessageModel templateModel = new ChatTemplateMessageModel
            {
                AttachmentUrl = (!string.IsNullOrWhiteSpace(model.AttachmentUrl) && Uri.IsWellFormedUriString(model.AttachmentUrl, UriKind.Absolute)) ? model.AttachmentUrl : string.Empty,

                DateTimeDisplay = Candidate.Business.DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.Time12hr).GetFormattedTime(model.SendDate.ToLocalTime().ToString("t")).ToLower(),
                DisplayLoadingRing = false,
                MessageText = model?.MessageText ?? string.Empty,
                AttachmentDownloadedStatus = false,
            };

            if (!string.IsNullOrEmpty(templateModel.AttachmentUrl))
            {
                templateModel.ImageSource = ImageSource.FromUri(new Uri(templateModel.AttachmentUrl));
            }

            templateModel.SenderType = model.SenderType;
            templateModel.DialogId = model.DialogId;
            templateModel.ReadDate = model.ReadDate;
            templateModel.SendDate = model.SendDate;
            templateModel.MessageId = model.MessageId;
            templateModel.FromUserId = model.FromUserId;
            templateModel.HasRead = model.HasRead;
            templateModel.MesageGuid = model.MessageGuid;

            // The template type is chosen from the raw attachment URL, not the filtered one. A
            // message whose URL is "Blob" or relative becomes an image row with an empty
            // AttachmentUrl and no ImageSource.
            if (string.IsNullOrWhiteSpace(model.AttachmentUrl)) //if the string is empty or null or empty then its a regular message. Not image
            {
                if (model.SenderType.Equals(SenderType.CANDIDATE))
                {
                    templateModel.messageTemplateType = UIMessageType.Outgoing;
                }
                else
                {
                    templateModel.messageTemplateType = UIMessageType.Incoming;
                }
            }
            else
            {
                if (model.SenderType.Equals(SenderType.CANDIDATE))
                {
                    templateModel.messageTemplateType = UIMessageType.OutgoingImage;
                }
                else
                {
                    templateModel.messageTemplateType = UIMessageType.IncomingImage;
                }
            }

            return templateModel;
        }

        /// <summary>
        /// Optimistic send. The row is built and shown before the service confirms the send. Status
        /// 0 marks the copy given to the queue as unsent, which is how GetAllChatMessages later
        /// puts it in the queue list.
        /// </summary>
        public async Task SendMessage(ChatMessageEventArgs args)
        {
            ChatTemplateMessageModel templateModel = new ChatTemplateMessageModel
            {
                MessageText = args.MessageText,
                AttachmentUrl = string.Empty,
                DialogId = DialogId,
                MesageGuid = Guid.NewGuid(),
                SenderType = SenderType.CANDIDATE,
                messageTemplateType = UIMessageType.Outgoing,
                DateTimeDisplay = Candidate.Business.DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.Time12hr).GetFormattedTime(DateTime.Now.ToString("t")),
                SendDate = DateTime.Now
            };

            ChatMessageModel chatMessageModel = new ChatMessageModel
            {
                MessageText = args.MessageText,
                DialogId = DialogId,
                SenderType = SenderType.CANDIDATE,
                SendDate = templateModel.SendDate,
                MessageGuid = templateModel.MesageGuid.Value,
                Status = 0
            };

            if (args.AttachmentFile != null)
            {
                byte[] imageData = null;
                using (var memoryStream = new MemoryStream())
                {
                    // The attachment is read fully into bytes so the same data can be both stored
                    // locally and shown.
                    args.AttachmentFile.GetStream().CopyTo(memoryStream);
                    imageData = memoryStream.ToArray();
                }
                // For an image, this guid replaces the one made above on both the row and the
                // queued message. It is also the local storage key, so the cached copy can be
                // matched and its blob found.
                Guid GuidForImage = Guid.NewGuid();

                //inserting data into cache to be used for loading the image in the chat detail image.
                await Candidate.Business.ChatService.Instance().InsertBlobToLocalStorage(imageData, GuidForImage.ToString(), DialogId);

                templateModel.messageTemplateType = UIMessageType.OutgoingImage;
                // The factory makes a new stream on each call, so the image can be reloaded from
                // the same bytes.
                templateModel.ImageSource = ImageSource.FromStream(() => new MemoryStream(imageData));
                templateModel.AttachmentDownloadedStatus = true;
                templateModel.MesageGuid = GuidForImage;

                //sets string needed to fetch data from local db
                chatMessageModel.AttachmentUrl = "Blob";
                chatMessageModel.MessageGuid = GuidForImage;
            }

            await ChatService.Instance().SendMessageToQueue(chatMessageModel);
            _mesgGuidList.Add(chatMessageModel.MessageGuid);

            // The row is inserted at index 0, the newest slot, on the main thread. The same guid
            // later stops UpdateChatDetailWithNewMessages from adding the cached copy again.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (EmptyChatMessageVisible)
                    EmptyChatMessageVisible = false;

                Messages.Insert(0, templateModel);
            });
        }

        /// <summary>
        /// This must be called when the screen is done, or the service keeps calling
        /// ChatMessageRecieved. A new delegate for the same instance and method compares equal, so
        /// it removes one earlier subscription.
        /// </summary>
        public void UnSubscribeEvent()
        {
            // Unsubscribe to chat event 
            ChatService.Instance().ActiveChatEvent -= new EventHandler(ChatMessageRecieved);
        }
        #endregion
    }
}
