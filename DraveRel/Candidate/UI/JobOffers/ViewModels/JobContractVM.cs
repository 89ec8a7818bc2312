/*
 * Fetches the job contract for an offer, turns contract URLs into SAS document URLs for display,
 * and sends signatures for hired or master contracts through JobOfferService. ContractUrl is
 * shared state: GetJobContract sets it, and GetSASDocumentUrls and SignJobContract read it, so
 * GetJobContract has to finish first. SASJobContractList is cleared and refilled by both SAS
 * methods, so it holds only the results of the latest call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Core.DependencyServices;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.JobOffers.ViewModels
{
    public class JobContractVM : global::Core.Base.BaseViewModel
    {
        /// <summary>
        /// Set only by GetJobContract, and stays null until a contract URL arrives.
        /// </summary>
        string ContractUrl;
        /// <summary>
        /// Created in the constructor and refilled by GetSASDocumentUrls or
        /// GetMasterContractSASDocumentUrl.
        /// </summary>
        public ObservableCollection<JobContractList> SASJobContractList;
        bool isOverlayVisible;

        public bool isComplianceRequired;

        public JobContractVM()
        {
            GetContractDetails();
            IsOverlayVisible = true;
            SASJobContractList = new ObservableCollection<JobContractList>();
            SetUIBasedOnConfig();
        }
        public void GetContractDetails()
        {
        }

        public bool IsOverlayVisible
        {
            get { return isOverlayVisible; }
            set
            {
                isOverlayVisible = value;
                OnPropertyChanged(nameof(IsOverlayVisible));
            }
        }

        public bool CountryConfig_IsComplainceRequired
        {
            get { return isComplianceRequired; }
            set
            {
                if (isComplianceRequired != value)
                {
                    isComplianceRequired = value;
                }
                // Raises a change for the name IsComplianceRequired on every assignment, even when
                // the value is unchanged.
                OnPropertyChanged("IsComplianceRequired");
            }
        }

        /// <summary>
        /// Polls until the service returns a URL. A RecordNotFoundException counts as not ready yet
        /// and is retried after a one-second wait, while any other exception is logged and
        /// rethrown.
        /// </summary>
        public async Task<string> GetJobContract(JobOffer offer)
        {
            ContractUrl = null;

            var contractLoadstartTime = DateTime.Now;
            // Limits the two-minute delay message to one per call.
            var delayLog = true;

            while (ContractUrl == null)
            {
                try
                {
                    if(offer!= null)
                        ContractUrl = await JobOfferService.Instance().GetJobContract(offer.HiredStaffRequestId, offer.JobOrderId);
                }
                catch (global::Core.Exceptions.RecordNotFoundException ex)
                {
                    Logger.Log("Ignored Exception", ex);
                }
                catch (Exception e)
                {
                    Logger.Log("Rethrown Exception", e);
                    throw;
                }
                if (ContractUrl == null)
                {
                    // After two minutes without a URL, logs the candidate, order, request, device
                    // model, app version and platform once, and polling continues.
                    if ((DateTime.Now - contractLoadstartTime >= TimeSpan.FromMinutes(2)) & delayLog && offer != null)
                    {
                        Logger.Log("Candidate Contract",
                                $"Delay in contract loading for CandidateID:{Helpers.Settings.getSettings("candidateId")} " +
                                $"JobOrderID:{offer.JobOrderId} StaffRequestID:{offer.HiredStaffRequestId} " +
                                $"DeviceModel:{DependencyService.Get<IDeviceModelInfo>().GetDeviceModel()} Version:{DeviceInfo.VersionString} " +
                                $"OS:{Device.RuntimePlatform}");
                        delayLog = false;

                    }
                    await Task.Delay(1000);
                }
            }

            return ContractUrl;
        }
        /// <summary>
        /// Requests a SAS URL for the contract fetched by GetJobContract and lists the SAS URL of
        /// each returned document; a null or empty response leaves the list empty.
        /// </summary>
        public async Task GetSASDocumentUrls()
        {
            SASJobContractList.Clear();
            DocumentUrlList documentUrLList = new DocumentUrlList();
            documentUrLList.documentUrl = new List<string>();
            documentUrLList.documentUrl.Add(ContractUrl);
            // The request always holds exactly one URL, so the service is always called.
            if (documentUrLList.documentUrl.Count > 0)
            {
                SASUrlModel documentSASUrlsResponse = await ProfileService.Instance().GetSASDocumentUrls(documentUrLList);
                if (documentSASUrlsResponse != null && documentSASUrlsResponse.Document != null && documentSASUrlsResponse.Document.Count > 0)
                {
                    foreach (var doc in documentSASUrlsResponse.Document)
                    {
                        SASJobContractList.Add(new JobContractList() { contractUrl = doc.sasUrl });
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetSASDocumentUrls, but for a master contract URL supplied by the caller.
        /// </summary>
        public async Task GetMasterContractSASDocumentUrl(string masterContracUrl)
        {
            SASJobContractList.Clear();
            DocumentUrlList documentUrLList = new DocumentUrlList();
            documentUrLList.documentUrl = new List<string>();
            documentUrLList.documentUrl.Add(masterContracUrl);
            if (documentUrLList.documentUrl.Count > 0)
            {
                SASUrlModel documentSASUrlsResponse = await ProfileService.Instance().GetSASDocumentUrls(documentUrLList);
                if (documentSASUrlsResponse != null && documentSASUrlsResponse.Document != null && documentSASUrlsResponse.Document.Count > 0)
                {
                    foreach (var doc in documentSASUrlsResponse.Document)
                    {
                        SASJobContractList.Add(new JobContractList() { contractUrl = doc.sasUrl });
                    }
                }
            }
        }

        /// <summary>
        /// Signs the contract last fetched by GetJobContract, sending its URL with the offer ids,
        /// the group and the signature bytes.
        /// </summary>
        public async Task SignJobContract(JobOffer offer, byte[] sign)
        {
            await JobOfferService.Instance().SignHiredContract(offer.HiredStaffRequestId, offer.JobOrderId, ContractUrl, offer.GroupId, sign);
        }
        public async Task SignMasterContract(string contractUrl, byte[] signatureByte)
        {
            await JobOfferService.Instance().SignMasterContract(contractUrl, signatureByte);
        }
    }

    /// <summary>
    /// Holds one SAS URL for display.
    /// </summary>
    public class JobContractList
    {
        public string contractUrl { get; set; }
    }
}
