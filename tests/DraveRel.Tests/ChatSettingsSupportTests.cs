using System;
using System.Linq;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.Candidate.UI.CandidateSettings.Views;
using DraveRel.Candidate.UI.Chat.Views;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against ChatData/Server, for the chat,
    // settings and support pages.
    [Collection(AppCollection.Name)]
    public class ChatSettingsSupportTests
    {
        readonly AppFixture app;

        public ChatSettingsSupportTests(AppFixture app)
        {
            this.app = app;
            app.UseData("ChatData/Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
            Settings.applySettings("isAlreadyLoggedIn", "1");
            // The alert settings held from another back end are fetched again from this one.
            typeof(ProfileService).GetField("notificationAlertSettings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ProfileService.Instance(), null);
        }

        // A message typed on the support page is sent as a help issue naming the screen.
        [Fact]
        public void SupportMessageIsSentAsAHelpIssue()
        {
            app.Open(() => new SupportPage(false, "Chat Screen", false));
            app.Screen();

            Screen.Tap("can_support_send_message_btn");
            app.Screen();
            Screen.Type("IssueMessage", "My shift is missing");
            Screen.Tap("can_support_send_btn");

            Assert.Contains(Localize.GetString("res_cand_support_awesome_message"), app.Screen());
            Assert.True(app.Sent("POST", "/job/Candidate/42/issue", "\"screenName\":\"Chat Screen\",\"faqSection\":null,\"requestType\":1,\"requestDetails\":{\"issueTextMessage\":\"My shift is missing\""));
            Screen.Back();
        }

        // Rule: the message popup keeps Send closed while empty and returns the typed message.
        [Fact]
        public void MessagePopupSendsNothingWhileEmpty()
        {
            System.Threading.Tasks.Task<string> message = UiPlatform.Invoke(() => SupportMessagePopup.ShowPopup());
            app.Screen();

            Screen.Tap("can_support_send_btn");
            Assert.Contains("SupportMessagePopup", app.Screen());
            Assert.False(message.IsCompleted);

            Screen.Type("IssueMessage", "My shift is missing");
            Screen.Tap("can_support_send_btn");
            app.Screen();
            Assert.Equal("My shift is missing", message.Result);
        }

        // A call-back request is sent, then the popup tells the number support calls from
        // (the country configuration the server's country master gives, as after signing in).
        [Fact]
        public void CallBackIsRequested()
        {
            DataService.Instance().LoadCountryDataFromServerAsync().Wait();
            app.Open(() => new SupportPage());
            app.Screen();

            Screen.Tap("can_support_request_call_btn");

            var popup = app.Screen();
            Assert.StartsWith("SupportCallPopup", popup);
            Assert.Contains("(512) 555-0100", popup);
            Assert.True(app.Sent("POST", "/job/Candidate/42/issue", "\"screenName\":\"Support Page\",\"faqSection\":null,\"requestType\":0"));
            Screen.Tap("OK");
            Assert.StartsWith("SupportPage", app.Screen());
        }

        // Removing the account asks the server, then leaves for the welcome screen.
        [Fact]
        public void RemovingTheAccountAsksTheServer()
        {
            app.Open(() => new RemoveAccountConfirmation());
            app.Screen();

            Screen.Tap("remove_account_confirm_btn");
            var screen = app.Screen();

            Assert.True(app.Sent("POST", "/profile/Candidates/42/remove"));
            Assert.DoesNotContain("RemoveAccountConfirmation", screen);
        }

        // Pending actions block the removal with the server's message; the page stays.
        [Fact]
        public void PendingActionsBlockTheRemovalWithTheServersMessage()
        {
            Settings.applySettings(AppConstants.CANDIDATE_ID, "43");
            app.Open(() => new RemoveAccountConfirmation());
            app.Screen();

            Screen.Tap("remove_account_confirm_btn");
            var screen = app.Screen();

            Assert.Contains("Finish your timesheets before removing the account.", screen);
            Assert.Contains("RemoveAccountConfirmation", screen);
            Screen.Back();
        }

        // The alert settings show the stored choice, and a new choice is saved.
        [Fact]
        public void AlertSettingsShowTheStoredChoiceAndSaveANewOne()
        {
            app.Open(() => new SettingAlert());
            Assert.Contains("[uit_candi_chkin_SettingAlert_intervals_radiobtn] image radio_selected.png", app.Screen());

            Screen.Tap("uit_candi_chkin_SettingAlert_OnceDay_radiobtn");

            Assert.Contains("[uit_candi_chkin_SettingAlert_OnceDay_radiobtn] image radio_selected.png", app.Screen());
            Assert.True(app.Sent("PUT", "/profile/Candidates/42/Settings", "\"preferenceKey\":\"JobOffer\",\"preferenceValue\":\"3\""));
        }

        // Signing out from the settings asks first, logs off and leaves for the welcome screen.
        [Fact]
        public void SigningOutLogsOffAndLeavesTheSettings()
        {
            app.OpenFromMenu(typeof(CandidateSettings));
            app.Screen();

            Screen.Tap("uit_cli_chkin_settings_Signout_grid");
            Assert.Contains(Localize.GetString("res_cand_signout_msg"), app.Screen());
            Screen.Tap(Localize.GetString("res_can_profile_availability_applyall_alert_yes"));
            var screen = app.Screen();

            Assert.True(app.Sent("POST", "/profile/Masters/Logoff"), screen);
            Assert.DoesNotContain("CandidateSettings", screen);
        }

        // The chat list shows the dialogs from the server; a message written in a dialog is
        // sent; a new message shows in the open dialog; the stored history serves a restart.
        [Fact]
        public void ChatListShowsTheDialogsAndAMessageIsSent()
        {
            global::Core.SQLite.Providers.Database.Instance().IntializeDataBaseConnection().Wait();
            app.OpenFromMenu(typeof(ChatList));
            var list = app.Screen();
            Assert.Contains("[can_chat_chatListPage_lastMessage] \"See you at 6 pm\"", list);
            Assert.Contains("[can_chat_chatListPage_messageCount] \"1\"", list);

            Screen.Tap("can_chat_chatListPage_opponentName");
            Assert.Contains("\"See you at 6 pm\"", app.Screen());
            Screen.Type("entry_ChatMessageEntry_MessageText", "I will be there");
            Screen.Tap("img_ChatMessageEntry_CameraPaperPlaneBtn");
            var screen = app.Screen();

            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "label \"I will be there\""));
            Assert.True(app.Sent("POST", "/chat/chat/message", "\"messageText\":\"I will be there\""));

            // A new recruiter message fetched (as a chat push does) shows in the open chat.
            app.Ui(() => ChatService.Instance().GetAllNewMessagesFromServer()).Wait();
            Assert.Contains("label \"Use gate B\"", app.Screen());

            // The history stored (saved again by the chat list) keeps each message once in its
            // dialog, so a restart asks the dialog only for what follows its last message.
            app.OpenFromMenu(typeof(ChatList));
            app.Screen();
            app.Ui(() => ChatService.Instance().LoadChatCache()).Wait();
            var sent = app.Requests.Count;
            app.Ui(() => ChatService.Instance().GetAllNewMessagesFromServer()).Wait();
            Assert.Contains(app.Requests.Skip(sent), r => r.Path == "/chat/chat/dialog/newmessages" && r.Body.Contains("{\"DialogId\":7,\"SinceMessageId\":102}"));
            Assert.Single(global::Core.SQLite.Providers.Database.Instance().ReadAllMessageTables().Result, m => m.DialogId == 7 && m.MessageId == 100);
        }

        // A picture opened from a chat is saved as a .png file named by the time, in the app's files.
        [Fact]
        public void ChatPictureIsSavedAsAPngFile()
        {
            var files = System.IO.Path.Combine(Xamarin.Essentials.DeviceFolder.Path, "files");
            var before = System.IO.Directory.Exists(files) ? System.IO.Directory.GetFiles(files) : new string[0];
            var picture = new byte[] { 1, 2, 3 };
            app.Open(() => new DraveRel.UI.Chat.Views.ChatPhotoPreview(picture));
            app.Screen();

            Screen.Tap("Save image");
            app.Screen();

            var saved = Assert.Single(System.IO.Directory.GetFiles(files).Except(before));
            Assert.Matches(@"^ChatImage[0-9]+\.png$", System.IO.Path.GetFileName(saved));
            Assert.Equal(picture, System.IO.File.ReadAllBytes(saved));
        }

        // When support asks for a screenshot and the candidate agrees, it is sent.
        [Fact]
        public void RequestedScreenshotIsSentWhenTheCandidateAgrees()
        {
            app.Open(() => new SupportPage());
            app.Screen();

            UiPlatform.Invoke(() => MessagingCenter.Send(string.Empty, "CaptureScreenshotEvent"));
            Assert.Contains(Localize.GetString("res_screenshortAlertMsg"), app.Screen());
            Screen.Tap(Localize.GetString("res_screenshortAlert_Ok"));
            Assert.Contains("ScreenShotTakenPopUp", app.Screen());
            Screen.Tap("can_sendscreenshotBtn");

            Assert.Contains(Localize.GetString("res_screenshot_send_successfully_text"), app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/42/UploadScreenshot", "\"screenName\":\"SupportPage\""));
            Screen.Tap(Localize.GetString("res_cand_ok"));
            Assert.StartsWith("SupportPage", app.Screen());
        }

        // A new password needs a capital letter and a digit; a valid one asks the server for
        // the code and the code screen follows; the code typed changes this candidate's password.
        [Fact]
        public void ChangingThePasswordAsksForACode()
        {
            app.OpenFromMenu(typeof(ChangePassword));
            app.Screen();
            Screen.Type("uit_cand_profile_changePassword_oldPswdEntry", "Oldpass1");
            Screen.Type("uit_cand_profile_changePassword_newPswdEntry", "newpass");
            // A confirmation the rule accepts turns Submit on; the page checks the new password.
            Screen.Type("uit_cand_profile_changePassword_reconfirmPswdEntry", "Newpass1");
            Screen.Tap("uit_cand_profile_changePassword_submitBtn");
            Assert.Contains(Localize.GetString("res_cand_profile_invalidpwd"), app.Screen());

            Screen.Type("uit_cand_profile_changePassword_newPswdEntry", "Newpass1");
            Screen.Type("uit_cand_profile_changePassword_reconfirmPswdEntry", "Newpass1");

            Assert.StartsWith("OTPSingleScreen", app.Screen());
            Assert.True(app.Sent("POST", "/profile/Candidates/ValidatePasswordAndGenerateOTP", "\"OldPassword\":\"Oldpass1\""));
            // The code typed changes the password of this candidate.
            foreach (var i in Enumerable.Range(1, 4))
                Screen.Type("uit_code" + i, i.ToString());
            app.Screen();
            Assert.True(app.Sent("POST", "/profile/Candidates/ChangePassword", "\"CandidateId\":42"));
        }

        // The employment paperwork lists the documents the server names, and a PDF opens in
        // the document viewer.
        [Fact]
        public void EmploymentPaperworkOpensADocument()
        {
            app.Open(() => new EmploymentPaperwork());
            Assert.Contains("[uit_settings_employmentPaperwork_viewcell_Btn] \"Employee Handbook\"", app.Screen());

            Screen.Tap("Employee Handbook");

            Assert.StartsWith("PDFViewerModalPage", app.Screen());
            Assert.True(app.Sent("GET", "/docs/handbook.pdf"));
            Screen.Tap("Close");
            Assert.StartsWith("EmploymentPaperwork", app.Screen());
        }

        // A document with no link yet opens nothing; the others still open after it.
        [Fact]
        public void EmploymentPaperworkOpensADocumentAfterOneWithoutALink()
        {
            app.Open(() => new EmploymentPaperwork());
            app.Screen();
            Screen.Tap("Safety policy");
            Assert.StartsWith("EmploymentPaperwork", app.Screen());

            Screen.Tap("Employee Handbook");
            Assert.StartsWith("PDFViewerModalPage", app.Screen());
            Screen.Tap("Close");
        }

        // The terms of use open from the settings with the terms kept from the master data.
        [Fact]
        public void TermsOfUseOpenFromTheSettings()
        {
            // The terms as the app keeps them after downloading them with the master data.
            DependencyService.Get<DraveRel.Core.DependencyServices.IsaveToDisk>().SaveDataToCache("CandidateTerms", System.Text.Encoding.UTF8.GetBytes("<p>Terms of use</p>"), false).Wait();
            app.Open(() => new TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName.SettingsScreen, null));

            // The page keeps its spinner two seconds after the document is in.
            UiPlatform.WaitIdle(pendingMs: 4000);
            var screen = app.Screen();
            Assert.Contains("\"" + Localize.GetString("res_candi_jobOffers_TC_headingLabel_TC") + "\"", screen);
            Assert.Contains("web [uit_candi_privacyPolicy]", screen);
            Assert.DoesNotContain("busy", screen);
        }
    }
}
