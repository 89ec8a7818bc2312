/*
 * Shows a chat message's image and, when the image is tapped, exports it as PNG bytes and raises
 * an event with them. Setting ChatMessageModel runs OnChatMessageModelChanged, which copies the
 * model's ImageSource onto AttachedFile on the main thread. Tapping shows a busy indicator, which
 * also blocks overlapping exports.
 */
using DraveRel.UI.Chat.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public partial class OutgoingMessageImageViewCell : ChatMessageBaseViewCell
    {
        public static BindableProperty ChatMessageModelProperty = BindableProperty.Create(
        "ChatMessageModel",
        typeof(ChatDetailVM.ChatTemplateMessageModel),
        typeof(IncomingMessageImageViewCell),
        propertyChanged: OnChatMessageModelChanged, defaultBindingMode: BindingMode.OneWay);

        public OutgoingMessageImageViewCell()
        {
            InitializeComponent();
        }

        public static void OnChatMessageModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var current = (OutgoingMessageImageViewCell)bindable;
            var newMessageModel = (ChatDetailVM.ChatTemplateMessageModel)newValue;


            // A null model, or one without an ImageSource, leaves the image already shown in
            // place.
            if (newMessageModel == null)
            {
                return;
            }

            if (newMessageModel.ImageSource != null)
            {
                // The image source is set on the main thread, so the UI element is only changed
                // there.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    current.AttachedFile.Source = newMessageModel.ImageSource;
                });
            }
        }

        public ChatDetailVM.ChatTemplateMessageModel ChatMessageModel
        {
            get { return (ChatDetailVM.ChatTemplateMessageModel)base.GetValue(ChatMessageModelProperty); }
            set { base.SetValue(ChatMessageModelProperty, value); }
        }

        void CachedImageGestureRecognizerTapped(System.Object sender, System.EventArgs e)
        {
            // While an export is running, further taps are ignored.
            if (!indicator_Busyindicator.IsRunning)
            {
                indicator_Busyindicator.IsVisible = true;
                indicator_Busyindicator.IsRunning = true;

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var imageData = await AttachedFile.GetImageAsPngAsync();
                    // The indicator is reset before the null check, so it hides whether or not any
                    // data came back.
                    indicator_Busyindicator.IsRunning = indicator_Busyindicator.IsVisible = false;

                    if (imageData == null)
                    {
                        return;
                    }
                    // Only non-null PNG data reaches the event.
                    RaiseImagePressedEvent(imageData);
                });


            }
        }
    }
}
