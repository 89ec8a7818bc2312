/*
 * Holds the texts and status image shown after a candidate completes a job offer application, and
 * answers two questions about the candidate's job offer card. The constructor picks the screen
 * content once: a regular confirmation when the flow is NoEvent, otherwise a first-time-applicant
 * message. Each message property raises PropertyChanged only when its value actually changes, so
 * assigning the same text again causes no rebinding. The two compliance checks read fresh card
 * data from JobOfferService on every call and share no state with the message properties.
 */
using System;
using System.Text;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class WaitTillVerificationVM : BaseViewModel
    {
        public bool _mUserType_IsVerificationApplicable;
        /// <summary>
        /// Chooses between the two text sets in SetUI: true selects the confirmation texts and the
        /// multi-circled done image, false the waiting icon and its texts.
        /// </summary>
        public bool UserType_IsVerificationApplicable
        {
            get
            {
                return _mUserType_IsVerificationApplicable;
            }
            set
            {
                if (_mUserType_IsVerificationApplicable != value)
                {
                    _mUserType_IsVerificationApplicable = value;
                    OnPropertyChanged("UserType_IsVerificationApplicable");
                }
            }
        }

        private string _mMessageFour;
        public string MessageFour
        {
            get
            {
                return _mMessageFour;
            }
            set
            {
                if (_mMessageFour != value)
                {
                    _mMessageFour = value;
                    OnPropertyChanged("MessageFour");
                }
            }
        }

        public string _mStatusImage;
        public string StatusImage
        {
            get
            {
                return _mStatusImage;
            }
            set
            {
                if (_mStatusImage != value)
                {
                    _mStatusImage = value;
                    OnPropertyChanged("StatusImage");
                }
            }
        }

        public string _mMessageOne;
        public string MessageOne
        {
            get
            {
                return _mMessageOne;
            }
            set
            {
                if (_mMessageOne != value)
                {
                    _mMessageOne = value;
                    OnPropertyChanged("MessageOne");
                }
            }
        }

        public string _mMessageTwo;
        public string MessageTwo
        {
            get
            {
                return _mMessageTwo;
            }
            set
            {
                if (_mMessageTwo != value)
                {
                    _mMessageTwo = value;
                    OnPropertyChanged("MessageTwo");
                }
            }
        }

        public string _mMessageThree;
        public string MessageThree
        {
            get
            {
                return _mMessageThree;
            }
            set
            {
                if (_mMessageThree != value)
                {
                    _mMessageThree = value;
                    OnPropertyChanged("MessageThree");
                }
            }
        }

        /// <summary>
        /// Content is fixed at construction; nothing here recomputes it if the flow or the
        /// verification flag changes later.
        /// </summary>
        public WaitTillVerificationVM(JobOfferCompleteFlow flow)
        {
            // Runs before the flow check, so SetUI reads UserType_IsVerificationApplicable only
            // after this call; moved after the branch, SetUI would see the field's default of
            // false.
            SetUIBasedOnConfig();

            // Any flow value other than NoEvent takes the first-time-applicant branch.
            if (flow == JobOfferCompleteFlow.NoEvent)
                SetUI();
            else
                SetFirstTimeApplicationUI();
        }

        /// <summary>
        /// Fills StatusImage and MessageOne to MessageThree from localized resources; MessageFour
        /// is not touched here, so it stays null on this path.
        /// </summary>
        private void SetUI()
        {
            if (!UserType_IsVerificationApplicable)
            {
                StatusImage = "waitingicon.png";
                MessageOne = Localize.GetString("res_cand_applycomplete_successapplied");
                MessageTwo = Localize.GetString("res_cand_joboffer_profileshowntoemployer");
                MessageThree = Localize.GetString("res_cand_joboffer_thankspatience");
            }
            else
            {
                StatusImage = "donebtnmulticircled.png";
                MessageOne = Localize.GetString("res_can_applyconfirmation_message_title");
                MessageTwo = Localize.GetString("res_can_applyconfirmation_message_two");
                MessageThree = Localize.GetString("res_can_applyconfirmation_message_three");
            }
        }

        /// <summary>
        /// MessageTwo is cleared to an empty string, and MessageThree comes from a per-country
        /// config value rather than a localized resource.
        /// </summary>
        private void SetFirstTimeApplicationUI()
        {
            StatusImage = "donebtnmulticircled.png";
            MessageFour = Localize.GetString("res_cand_firsttimeapplication_message");
            MessageThree = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.RES_FIRST_TIME_APPLICANT_PROCESS);
            // A null FirstName is replaced with an empty string, which leaves the name slot of the
            // formatted greeting blank.
            MessageOne = String.Format(Localize.GetString("res_cand_firsttimeapplication_message_name"), ProfileService.Instance().ProfileDetails.FirstName ?? string.Empty);
            MessageTwo = string.Empty;
        }

        /// <summary>
        /// Returns true only when card data exists and has at least one tag; null data, null tags
        /// or an empty tag list all give false.
        /// </summary>
        public bool IsComplianceRequired()
        {
            var data = JobOfferService.Instance().GetCandidateJobOfferCardData();

            if (data != null && data.tags != null && data.tags.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only when card data exists and its HasCompletedCompliance flag is set; a null card
        /// gives false. Like IsComplianceRequired, it fetches the card data again on each call.
        /// </summary>
        public bool ShouldNavigateToComplaince()
        {
            var data = JobOfferService.Instance().GetCandidateJobOfferCardData();
            return (data != null && data.HasCompletedCompliance);
        }
    }
}
