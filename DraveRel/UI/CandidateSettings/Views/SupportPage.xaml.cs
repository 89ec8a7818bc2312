using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.CandidateSettings.Views
{
    /// <summary>
    /// The support page: the FAQ from the profile's master data, and two ways to reach support,
    /// a written message and a call-back request, each sent as a help issue naming the screen the
    /// candidate came from.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage : BaseView
    {
        readonly string screenName;
        readonly string faqSection;

        /// <summary>
        /// Opened from the menu or without a screen of its own.
        /// </summary>
        public SupportPage() : this(false, "Support Page")
        {
        }

        /// <summary>
        /// The first flag (and the last one of the three-argument form) is false at every caller
        /// and changes nothing here.
        /// </summary>
        public SupportPage(bool isModal, string screenName, bool isFromOnboarding) : this(isModal, screenName)
        {
        }

        /// <summary>
        /// faqSection names the FAQ section to show and is sent with the request; null shows all.
        /// </summary>
        public SupportPage(bool isModal, string screenName, string faqSection = null)
        {
            this.screenName = screenName;
            this.faqSection = faqSection;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            can_support_faq_list.ItemsSource = GetFaqs();
        }

        List<KeyValuePair<string, string>> GetFaqs()
        {
            var sections = ProfileService.Instance().SupportModel?.supportFaqs ?? new List<SupportFaq>();
            if (sections.Any(section => section.sectionName == faqSection))
                sections = sections.Where(section => section.sectionName == faqSection).ToList();
            return sections.SelectMany(section => section.questions ?? new List<Question>())
                .Select(question => new KeyValuePair<string, string>(question.question, string.Join("\n", question.answers ?? new List<string>())))
                .ToList();
        }

        void Handle_Back_Clicked(object sender, EventArgs e)
        {
            // Pushed over another page it goes back; as the menu's page it opens the menu.
            if (Navigation.NavigationStack.Count > 1)
                _ = NavigateBackToPreviousPage();
            else
                App.mdpage.IsPresented = true;
        }

        async void Handle_SendMessage_Clicked(object sender, EventArgs e)
        {
            var message = await SupportMessagePopup.ShowPopup();
            // Cancel gives an empty text: nothing is sent.
            if (string.IsNullOrEmpty(message))
                return;
            if (await SubmitAsync(HelpRequestType.TYPEUSMESSAGE, new HelpRequestDetailsModel { HelpIssueTextMessage = message }))
                await DisplayAlert(string.Empty, Localize.GetString("res_cand_support_awesome_message"), Localize.GetString("res_cand_ok"));
        }

        async void Handle_RequestCall_Clicked(object sender, EventArgs e)
        {
            // Once the request is taken, the popup tells the number support will call.
            if (await SubmitAsync(HelpRequestType.TALKTOAPERSION, null))
                await SupportCallPopup.ShowPopup();
        }

        async Task<bool> SubmitAsync(HelpRequestType type, HelpRequestDetailsModel detail)
        {
            can_support_loading.IsRunning = can_support_loading.IsVisible = true;
            try
            {
                return await JobOfferService.Instance().SubmitIssueForHelp(new HelpRequestModel
                {
                    HelpScreenName = screenName,
                    FaqSection = faqSection,
                    HelpRequestType = type,
                    RequestDetail = detail
                });
            }
            catch (Exception ex)
            {
                Logger.Log("SupportPage", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
                return false;
            }
            finally
            {
                can_support_loading.IsRunning = can_support_loading.IsVisible = false;
            }
        }
    }
}
