/*
 * Chooses ChatDetail's row template from the message type, returning one of six template
 * properties that the owner sets.
 */
using DraveRel.UI.Chat.ViewModels;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Chat.Views
{
    /// <summary>
    /// Picks ChatDetail's row template from the row's message type: incoming or outgoing text or
    /// image, a day header, or the empty dummy row.
    /// </summary>
    public class MessageDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate incomingMessageTemplate { get; set; }
        public DataTemplate incommingImageTemplate { get; set; }
        public DataTemplate outgoingMessageTemplate { get; set; }
        public DataTemplate outgoingImageTemplate { get; set; }
        public DataTemplate dateMessageTemplate { get; set; }
        public DataTemplate dummyMessageTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The "as" cast with ?. yields null for an item that is not a
            // ChatTemplateMessageModel. Null matches no case, so such items, and any type not
            // listed here, fall to dummyMessageTemplate.
            switch ((item as ChatDetailVM.ChatTemplateMessageModel)?.messageTemplateType)
            {
                case ChatDetailVM.UIMessageType.Incoming:
                    return incomingMessageTemplate;
                case ChatDetailVM.UIMessageType.IncomingImage:
                    return incommingImageTemplate;
                case ChatDetailVM.UIMessageType.Outgoing:
                    return outgoingMessageTemplate;
                case ChatDetailVM.UIMessageType.OutgoingImage:
                    return outgoingImageTemplate;
                case ChatDetailVM.UIMessageType.dateTime:
                    return dateMessageTemplate;
                default:
                    return dummyMessageTemplate;
            }
        }
    }
}
