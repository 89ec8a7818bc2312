/*
 * Code-behind for a chat list page. On appearing it shows dialogs from the cache, subscribes the
 * view model's events, and then awaits ChatService to fetch and save all dialog messages. On
 * disappearing it unsubscribes those events, so the two lifecycle methods must stay paired.
 * Tapping a row resolves the selected template to a dialog model and pushes a detail page.
 * Padding, font, icon and corner sizes are chosen from the page height and written to the page's
 * Resources under the matching property names.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Chat.ViewModels;
using DraveRel.UI.Chat.Views;
using DraveRel.UI.CandidateSettings.Views;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core;
using Core.Base;
using DraveRel.Utilities;
using Xamarin.Forms.Internals;

namespace DraveRel.Candidate.UI.Chat.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatList : BaseView
    {
        #region [Class Level Variable]
        ChatListVM vmObj;
        #endregion
        #region [Constructor]
        public ChatList()
        {
            // The view model is assigned before InitializeComponent, so bindings created from the
            // XAML find their context at once.
            BindingContext = vmObj = new ChatListVM();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
        #endregion
        #region [Lifecycle Metodds]
        /// <summary>
        /// This is an async void override, so the caller cannot observe its exceptions. Every
        /// failure, including one from the awaited fetch, is caught and logged here.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Cached dialogs are shown first, so the list fills before the slower fetch at the
                // next steps.
                vmObj.UpdateDialogFromCache();
                vmObj.SubscribeEvents();
                await ChatService.Instance().GetAllDialogsMessagesAndSave();
                if (Device.RuntimePlatform == Device.Android)
                    App.CloseDrawer();
            }
            catch (Exception e)
            {
                Logger.Log("ChatListPage", e, AppLogLevel.ERROR);
            }
        }
        protected override void OnDisappearing()
        {
            vmObj.UnSubScribeEvents();
            base.OnDisappearing();
        }
        #endregion
        #region [Event Handler]
        /// <summary>
        /// GoToPrivateChat clears Loading in its finally block, so the flag never stays set, even
        /// when the tap resolves to nothing.
        /// </summary>
        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            vmObj.Loading = true;
            GoToPrivateChat(sender);
        }
        private void Handle_ClickedBackButton(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                App.mdpage.IsPresented = true;
            });
        }
        private async void HelpTapped(object sender, EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, "Chat Screen", false));
        }
        #endregion
		#region theme
		/// <summary>
		/// These are height cut-offs in device-independent units. A height of 700 or less is small,
		/// 701 to 800 is medium, and anything taller is large.
		/// </summary>
		public const int SmallScreenHeight = 700;
		public const int MediumScreenHeight = 800;
		/// <summary>
		/// This field starts at 0, so the first real size allocation always applies the
		/// adjustments.
		/// </summary>
		double currentHeight;
		#region Constant Variables
		protected const double LargeMainContainerPadding = 20;
		protected const double LargeExtraBigFont = 22;
		protected const double LargeBigFont = 16;
		protected const double LargeMediumFont = 14;
		protected const double LargeSmallFont = 12;
		protected const double LargeMicroFont = 10;
		protected const double LargeIconSize = 64;
		protected const double LargeMicroIconSize = 16;

		protected const double MediumMainContainerPadding = 20;
		protected const double MediumExtraBigFont = 26;
		protected const double MediumBigFont = 16;
		protected const double MediumMediumFont = 14;
		protected const double MediumSmallFont = 12;
		protected const double MediumMicroFont = 10;
		protected const double MediumIconSize = 64;
		protected const double MediumMicroIconSize = 16;

		protected const double SmallMainContainerPadding = 17;
		protected const double SmallExtraBigFont = 18;
		protected const double SmallBigFont = 14;
		protected const double SmallMediumFont = 12;
		protected const double SmallSmallFont = 10;
		protected const double SmallMicroFont = 8;
		protected const double SmallIconSize = 54;
		protected const double SmallMicroIconSize = 14;
		#endregion
		#region UI Properties
		/// <summary>
		/// CallerMemberName makes each property name its own resource key. For example, setting
		/// BigFont writes Resources["BigFont"].
		/// </summary>
		protected Thickness MainContainerPadding { get { return GetValueFromResource<Thickness>(); } set { SetValueToResource(value: value); } }
		protected double ExtraBigFont { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double BigFont { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double MediumFont { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double SmallFont { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double MicroFont { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double IconSize { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected float IconCorner { get { return GetFloatValueFromResource(); } set { SetValueToResource(value: value); } }
		protected double MicroIconSize { get { return GetDoubleValueFromResource(); } set { SetValueToResource(value: value); } }
		protected float MicroIconCorner { get { return GetFloatValueFromResource(); } set { SetValueToResource(value: value); } }
		#endregion
		#region UpperCache
		/// <summary>
		/// A missing key returns default(T): 0 for the numeric types and an empty Thickness. A
		/// stored value of another type makes the cast throw.
		/// </summary>
		protected T GetValueFromResource<T>([CallerMemberName] string resourceKey = null)
		{
			if (!Resources.ContainsKey(resourceKey))
			{
				return default(T);
			}
			return (T)Resources[resourceKey];
		}
		protected double GetDoubleValueFromResource([CallerMemberName] string resourceKey = null)
		{
			return GetValueFromResource<double>(resourceKey);
		}
		protected float GetFloatValueFromResource([CallerMemberName] string resourceKey = null)
		{
			return GetValueFromResource<float>(resourceKey);
		}
		/// <summary>
		/// This adds or replaces the entry, so setting a key twice never throws a duplicate-key
		/// error.
		/// </summary>
		protected void SetValueToResource([CallerMemberName] string resourceKey = null, Object value = null)
		{
			if (Resources.ContainsKey(resourceKey))
			{
				Resources[resourceKey] = value;
			}
			else
			{
				Resources.Add(resourceKey, value);
			}
		}
		#endregion
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// A Height of -1 means the page is not laid out yet. Sizes are reapplied only when the
			// height changes, so a width-only change is ignored.
			if (Height != -1 && currentHeight != height)
			{
				SetUIAdjustments();
				currentHeight = height;
			}
		}
		#region UI Helpers
		private bool IsSmallScreen()
		{
			// For example, a Height of 650 counts as small, 750 as medium, and 900 matches neither
			// check, so it stays large.
			return Height != -1 && Height <= SmallScreenHeight;
		}
		private bool IsMediumScreen()
		{
			return Height != -1 && (Height > SmallScreenHeight && Height <= MediumScreenHeight);
		}
		private void SetUIAdjustments()
		{
			// The large values are written first as a baseline. The small or medium method then
			// overwrites every key, so all ten resources exist after the first pass.
			SetLargeSizes();
			if (IsSmallScreen())
			{
				SetSmallSizes();
			}
			else if (IsMediumScreen())
			{
				SetMediumSizes();
			}
		}

		protected virtual void SetSmallSizes()
		{
			// Padding is 17 horizontal and 8.5 vertical, half the horizontal value.
			MainContainerPadding = new Thickness(17, 8.5);
			ExtraBigFont = SmallExtraBigFont;
			BigFont = 14;
			MediumFont = 12;
			SmallFont = 10;
			MicroFont = 8;
			IconSize = SmallIconSize;
			MicroIconSize = 14;
			IconCorner = 27;
			MicroIconCorner = 7;
		}

		protected virtual void SetMediumSizes()
		{
			MainContainerPadding = new Thickness(MediumMainContainerPadding, 10);
			ExtraBigFont = SmallExtraBigFont;
			BigFont = 16;
			MediumFont = 14;
			SmallFont = 12;
			MicroFont = 10;
			IconSize = MediumIconSize;
			MicroIconSize = 16;
			IconCorner = 32;
			MicroIconCorner = 8;
		}

		protected virtual void SetLargeSizes()
		{
			MainContainerPadding = new Thickness(20, 10);
			ExtraBigFont = LargeExtraBigFont;
			BigFont = 16;
			MediumFont = 14;
			SmallFont = 12;
			MicroFont = 10;
			IconSize = 64;
			MicroIconSize = 16;
			IconCorner = 32;
			MicroIconCorner = 8;
		}
		#endregion Done
		#endregion
		/// <summary>
		/// Navigation happens only when the sender is a ListView whose SelectedItem is a
		/// ChatDialogTemplateModel and the view model resolves it to a dialog. Any other input just
		/// falls through to the finally block.
		/// </summary>
		public void GoToPrivateChat(object obj)
        {
            ChatDialogModel chatDialogModel;
            try
            {
                if (!(obj is null))
                {
                    if (obj is ListView view)
                    {
                        if (view.SelectedItem is ChatDialogTemplateModel chatDialogTemp)
                        {
                            chatDialogModel = vmObj.GetChatDialogForTemplate(chatDialogTemp);
                            if (!(chatDialogModel is null))
                            {
                                // The logo is carried over from the template because the resolved
                                // dialog model is what the detail page receives.
                                chatDialogModel.Logo = chatDialogTemp.Logo;
								// The message table for this dialog is created before the detail
								// page is pushed, so that page can rely on it existing.
								vmObj.CreateMessageTableIFitsNotExistInCache(chatDialogModel.Dialogid);
								Device.BeginInvokeOnMainThread(async () =>
								{
									// The list is disabled while PushAsync runs to block repeated
									// taps, then re-enabled after the push completes.
									can_chat_chatListPage_chatList.IsEnabled = false;
									await Navigation.PushAsync(new ChatDetail(chatDialogModel));
                                    can_chat_chatListPage_chatList.IsEnabled = true;
                                });
								// The selection is cleared right after the push is queued. This is
								// harmless because the lambda captured chatDialogModel beforehand.
								view.SelectedItem = null;
								can_chat_chatListPage_chatList.SelectedItem = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
				vmObj.Loading = false;
				Logger.Log("Navigate to chatView", ex);
            }
            finally
            {
                // This runs on every path, success, no match or exception, so the loading
                // indicator set by the tap handler is always turned off.
                vmObj.Loading = false;
            }
        }
    }
}
