/*
 * Builds one chat row in code as a three-column grid. On the left, an auto-width column holds the
 * initials. In the middle, a star column stacks the name, event and latest message. On the right,
 * an auto-width column puts the time above the unread badge. Bound gives every label its StyleId,
 * its text binding and a dynamic style.
 */
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Chat.Views
{
    /// <summary>
    /// Builds one row of ChatList's "chatListTemplate" (the loader ChatList.Layout.cs hands to the
    /// DataTemplate): the opponent's initials, name, event, latest message, time and unread badge,
    /// bound to a ChatDialogTemplateModel and styled by the page's resources.
    /// </summary>
    internal class beg
    {
        public object[] parentValues;
        /// <summary>
        /// Must be set before LoadDataTemplate runs, since the badge's converter is read from its
        /// Resources; a missing key there throws.
        /// </summary>
        public ChatList root;

        public object LoadDataTemplate()
        {
            var row = new Grid { Padding = new Thickness(20, 10), ColumnSpacing = 10, BackgroundColor = Color.White };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            row.Children.Add(Bound("can_chat_chatListPage_logo", "Logo", "IconLabel"), 0, 0);

            var texts = new StackLayout { Spacing = 2 };
            texts.Children.Add(Bound("can_chat_chatListPage_opponentName", "OpponentName", "OpponentNameLabel"));
            texts.Children.Add(Bound("can_chat_chatListPage_eventName", "EventName", "EventNameLabel"));
            texts.Children.Add(Bound("can_chat_chatListPage_lastMessage", "LastMessage", "LastMessageLabel"));
            row.Children.Add(texts, 1, 0);

            var side = new StackLayout { Spacing = 2 };
            side.Children.Add(Bound("can_chat_chatListPage_dateTime", "DisplayDateTime", "DateTimeLabel"));
            var count = Bound("can_chat_chatListPage_messageCount", "NewmessageCount", "MessageCountLabel");
            // This second binding on TextProperty replaces the plain one that Bound made, so the
            // count text passes through the NewChatMessageCount converter.
            count.SetBinding(Label.TextProperty, "NewmessageCount", converter: (IValueConverter)root.Resources["NewChatMessageCount"]);
            // The badge is shown only while CountVisible is true, which ChatListVM sets for counts
            // above zero.
            count.SetBinding(VisualElement.IsVisibleProperty, "CountVisible");
            side.Children.Add(count);
            row.Children.Add(side, 2, 0);
            return new ViewCell { View = row };
        }

        static Label Bound(string name, string path, string style)
        {
            var label = new Label { StyleId = name };
            label.SetBinding(Label.TextProperty, path);
            // The style is a dynamic resource, so a later change to the page's style applies to
            // rows already built.
            label.SetDynamicResource(VisualElement.StyleProperty, style);
            return label;
        }
    }
}
