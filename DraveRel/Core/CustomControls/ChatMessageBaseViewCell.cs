/*
 * Base cell for chat messages that copies text to the clipboard with a toast when a long-press
 * command runs, and forwards image taps to subscribers as an event carrying the image bytes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Core;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class ChatMessageBaseViewCell : CustomViewCell
    {
        public event EventHandler<ChatMessageCellViewEventArgs> ImageMessagePressedEventHandler;

        public ICommand LongPressCommand { get; set; }

        public ChatMessageBaseViewCell()
        {
            // The command's string parameter is the text to copy.
            LongPressCommand = new Command<string>(async (text) => await CopyTextToClipboardAsync(text));
        }

        public void RaiseImagePressedEvent(byte[] imageData)
        {
            // The sender is passed as null, so handlers must read the bytes from the event args.
            this.ImageMessagePressedEventHandler?.Invoke(null, new ChatMessageCellViewEventArgs() { ImageData = imageData });
        }

        async Task CopyTextToClipboardAsync(string text)
        {
            // Null or empty text is ignored: nothing is copied and no toast appears.
            if (!string.IsNullOrEmpty(text))
            {
                await Clipboard.SetTextAsync(text);
                // The toast shows only after the clipboard write has completed.
                DependencyService.Get<IMessageToast>().ShortAlert(Localize.GetString("res_candi_chat_chattextcopied"));
            }
        }
    }

    public class ChatMessageCellViewEventArgs : EventArgs
    {
        public byte[] ImageData { get; set; }
    }
}
