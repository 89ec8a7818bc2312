/*
 * Backs the screen where a candidate picks a reason to withdraw an application or decline an
 * offer, and sends a withdrawal. WithdrawDeclineType must be set before GetWithdrawalReasons,
 * since it decides which reason list ProfileService returns; each returned reason becomes a
 * WithdrawReasonModel row in WithdrawReasonsList. The code held in WithdrawReasonCode is then
 * sent, together with JobOfferWithdrawDecline and the stored candidate id, by
 * SubmitApplicationWithdraworDecline. Loading, IsEnableSubmitButton and WithdrawDeclineType raise
 * PropertyChanged on every assignment, while the other properties raise it only when the value
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Helpers;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class WithdrawApplicationVM : BaseViewModel
    {
        /// <summary>
        /// Last list fetched by GetWithdrawalReasons, kept as the service returned it; it is null
        /// when the service returns null.
        /// </summary>
        List<WithdrawReason> ReasonList;
        JobOffer jobOfferWithdrawDecline;
        public JobOffer JobOfferWithdrawDecline
        {
            get
            {
                return jobOfferWithdrawDecline;
            }
            set
            {
                if (jobOfferWithdrawDecline != value)
                {
                    jobOfferWithdrawDecline = value;
                    this.OnPropertyChanged("JobOfferWithdrawDecline");
                }
            }
        }

        string withdrawReasonCode;
        public string WithdrawReasonCode
        {
            get
            {
                return withdrawReasonCode;
            }
            set
            {
                if (withdrawReasonCode != value)
                {
                    withdrawReasonCode = value;
                    this.OnPropertyChanged("WithdrawReasonCode");
                }
            }
        }

        ObservableCollection<WithdrawReasonModel> withdrawReasonsList;
        public ObservableCollection<WithdrawReasonModel> WithdrawReasonsList
        {
            get
            {
                return withdrawReasonsList;
            }
            set
            {
                if (withdrawReasonsList != value)
                {
                    withdrawReasonsList = value;
                    this.OnPropertyChanged("WithdrawReasonsList");
                }
            }
        }

        bool loading;
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                loading = value;
                this.OnPropertyChanged("Loading");
            }
        }

        bool isEnableSubmitButton;
        public bool IsEnableSubmitButton
        {
            get
            {
                return isEnableSubmitButton;
            }
            set
            {
                isEnableSubmitButton = value;
                this.OnPropertyChanged("IsEnableSubmitButton");
            }
        }

        WithdrawDeclineApplication withdrawDeclineType;
        public WithdrawDeclineApplication WithdrawDeclineType
        {
            get
            {
                return withdrawDeclineType;
            }
            set
            {
                withdrawDeclineType = value;
                this.OnPropertyChanged("WithdrawDeclineType");
            }
        }

        /// <summary>
        /// Starts with an empty collection so GetWithdrawalReasons can add rows directly and
        /// bindings never see a null list.
        /// </summary>
        public WithdrawApplicationVM()
        {
            WithdrawReasonsList = new ObservableCollection<WithdrawReasonModel>();
        }

        /// <summary>
        /// Appends without clearing, so calling it twice on the same instance lists every reason
        /// twice.
        /// </summary>
        public async Task GetWithdrawalReasons()
        {
            if (WithdrawDeclineType == WithdrawDeclineApplication.WithdrawApplication)
            {
                ReasonList = await ProfileService.Instance().GetWithdrawReasons();
            }
            else
            {
                ReasonList = await ProfileService.Instance().GetDeclineReasons();
            }
            // A null or empty result adds nothing and leaves any existing rows in place.
            if (ReasonList != null && ReasonList.Count > 0)
            {
                foreach (var item in ReasonList)
                {
                    var Model = new WithdrawReasonModel();
                    Model.WithdrawReasonText = item.description;
                    Model.WithdrawReasonCode = item.code;
                    // Every row starts with the unselected radio image.
                    Model.ImageSource = "radio_unselected.png";
                    WithdrawReasonsList.Add(Model);
                }
            }
        }

        /// <summary>
        /// Sends a request only when an offer is set and the type is WithdrawApplication; for a
        /// decline, nothing is sent here.
        /// </summary>
        public async Task SubmitApplicationWithdraworDecline()
        {
            if (jobOfferWithdrawDecline != null && WithdrawDeclineType == WithdrawDeclineApplication.WithdrawApplication)
            {
                var withdrawApplication = new WithdrawJobOffer();
                withdrawApplication.jobOrderId = jobOfferWithdrawDecline.JobOrderId;
                // The stored candidate id goes through Convert.ToInt32: a null setting becomes 0,
                // and a non-numeric string throws FormatException.
                withdrawApplication.candidateId = Convert.ToInt32(Settings.getSettings("candidateId"));
                withdrawApplication.groupId = jobOfferWithdrawDecline.GroupId;
                // Sends whatever code is held at this moment, which is null if no reason was ever
                // assigned.
                withdrawApplication.ReasonCode = withdrawReasonCode;
                await JobOfferService.Instance().WithdrawJobOffer(withdrawApplication);
            }
        }
    }

    /// <summary>
    /// One row in the reason list: the service's code and description plus the name of the radio
    /// image shown beside it, each raising PropertyChanged only when its value changes.
    /// </summary>
    public class WithdrawReasonModel : BaseViewModel
    {
        string withdrawReasonCode;
        public string WithdrawReasonCode
        {
            get
            {
                return withdrawReasonCode;
            }
            set
            {
                if (withdrawReasonCode != value)
                {
                    withdrawReasonCode = value;
                    this.OnPropertyChanged("WithdrawReasonCode");
                }
            }
        }

        string imageSource;
        public string ImageSource
        {
            get
            {
                return imageSource;
            }
            set
            {
                if (imageSource != value)
                {
                    imageSource = value;
                    this.OnPropertyChanged("ImageSource");
                }
            }
        }

        string withdrawReasonText;
        public string WithdrawReasonText
        {
            get
            {
                return withdrawReasonText;
            }
            set
            {
                if (withdrawReasonText != value)
                {
                    withdrawReasonText = value;
                    this.OnPropertyChanged("WithdrawReasonText");
                }
            }
        }

        public WithdrawReasonModel()
        {
        }
    }
}
