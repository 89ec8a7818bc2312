using System.Threading.Tasks;
using DraveRel.Platform;
using DraveRel.UI.CandidateSettings.Views;
using Xunit;

namespace DraveRel.Tests
{
    // J56 support: the support page's message and call-back requests and the popups they rest on.
    [Collection(AppCollection.Name)]
    public class SupportTests
    {
        readonly AppFixture app;

        public SupportTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void The_message_popup_keeps_send_closed_while_empty_and_returns_the_typed_message()
        {
            Task<string> message = app.Ui(() => SupportMessagePopup.ShowPopup());
            app.Screen();

            Screen.Tap("can_support_send_btn");
            Assert.Contains("SupportMessagePopup", app.Screen());
            Assert.False(message.IsCompleted);

            Screen.Type("IssueMessage", "My shift is missing");
            Screen.Tap("can_support_send_btn");
            app.Screen();
            Assert.Equal("My shift is missing", message.Result);
        }
    }
}
