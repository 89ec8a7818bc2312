/*
 * Keeps the candidate's employment paperwork documents and turns them into rows the settings
 * screen can bind to. SettingsEmpPaperWorkList is filled by one of three loaders: the profile
 * service's in-memory list, a server fetch or a cache read. LoadData must run after a loader to
 * rebuild PreferencesList from that list. GetSasUrl asks the profile service for a SAS link for
 * one document URL, and GetCachedDocs reads a stored document as UTF-8 text; both log failures and
 * return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.Utilities;
using Newtonsoft.Json.Linq;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    public class EmploymentPaperworkVM : BaseViewModel
    {
        /// <summary>
        /// Shared by the loaders and LoadData; while it is null or empty, LoadData leaves
        /// PreferencesList with no rows.
        /// </summary>
        public List<SettingsEmpPaperWorkModel> SettingsEmpPaperWorkList;

        private bool _loading;
        public bool Loading
        {
            get => _loading;
            set
            {
                _loading = value;
                OnPropertyChanged("Loading");
            }
        }

        private ObservableCollection<PreferencesListItem> _preferencesList;
        public ObservableCollection<PreferencesListItem> PreferencesList
        {
            get
            {
                return _preferencesList;
            }
            set
            {
                _preferencesList = value;
                OnPropertyChanged(nameof(PreferencesList));
            }
        }

        public EmploymentPaperworkVM()
        {


        }

        public void LoadData()
        {
            // A new collection is assigned on each call, so the setter raises change notification
            // and rows from an earlier load are replaced, not appended to.
            PreferencesList = new ObservableCollection<PreferencesListItem>();
            if (SettingsEmpPaperWorkList != null && SettingsEmpPaperWorkList.Count > 0)
            {
                // Pairs each document with its zero-based position, so the third document gets
                // AutomationIdKey 2; every row gets sequenceNo 1 and starts enabled.
                foreach (var (item, index) in SettingsEmpPaperWorkList.Select((item, index) => (item, index)))
                {
                    PreferencesList.Add(new PreferencesListItem
                    {
                        AutomationIdKey = index,
                        sequenceNo = 1,
                        description = item.DocumentName,
                        isEnabled = true,
                        executerUrl = item.DocumentUrl,
                        executorId = item.DocumentId,
                        IsProtected = item.IsProtected
                    });
                }
            }

        }

        public List<SettingsEmpPaperWorkModel> GetSettingsEmpPaperWorkList()
        {
            // Takes the list the profile service already holds, without a server or cache request.
            SettingsEmpPaperWorkList = ProfileService.Instance().EmpPaperWorkList;
            return SettingsEmpPaperWorkList;
        }

        /// <summary>
        /// Gets the employment paperwork URLs from Server.
        /// </summary>
        /// <returns>The employment paperwork URLs.</returns>
        public async Task GetEmploymentPaperworkUrlsFromServer()
        {
            // Replaces the list with the server result; PreferencesList does not change until
            // LoadData runs again.
            SettingsEmpPaperWorkList = await ProfileService.Instance().GetEmpPaperworkSettings();
        }

        /// <summary>
        /// Gets the employment paperwork URLs from Cache.
        /// </summary>
        /// <returns>The employment paperwork URLs.</returns>
        public async Task GetEmploymentPaperWorkUrlsFromCache()
        {
            SettingsEmpPaperWorkList = await  ProfileService.Instance().GetEmpPaperworkSettingsFromCache();

        }

        /// <summary>
        /// Gets the SAS URL.
        /// </summary>
        /// <returns>The SAS URL.</returns>
        /// <param name="url">URL.</param>
        public async Task<string> GetSasUrl(string url)
        {
            // Stays empty if url is blank, the response or its Document is null, Document has no
            // entries, or the request throws.
            var sasUrl = string.Empty;
            try
            {

                if (!string.IsNullOrWhiteSpace(url))
                {
                    // Wraps the one URL in the list-shaped request the profile service takes.
                    var urlModel = new DocumentUrlList { documentUrl = new List<string> { url } };
                    var response = await ProfileService.Instance().GetSASDocumentUrls(urlModel);
                    if (response != null && response.Document != null)
                    {
                        // Only the first returned document's sasUrl is used; the loop breaks after
                        // one pass.
                        foreach (var document in response.Document)
                        {
                            sasUrl = document.sasUrl;
                            break;
                        }
                        
                    }

                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller gets an empty string
                // instead.
                Logger.Log("EmploymentPaperworkVM :- Generate SAS URL", e);
            }
            return sasUrl;
        }

        public string GetCachedDocs(string executorId)
        {
            var data = string.Empty;
            try
            {
                // Stored documents are keyed by executorId, which LoadData sets from each
                // document's DocumentId.
                var docs = DataService.Instance().GetUserDocs();
                // A null or zero-length byte array counts as missing and gives an empty string.
                if (docs.ContainsKey(executorId) && docs[executorId] != null && docs[executorId].Length > 0)
                {
                    data = System.Text.Encoding.UTF8.GetString(docs[executorId], 0, docs[executorId].Length);
                }

            }
            catch (Exception e)
            {
                Logger.Log("EmploymentPaperworkVM :- GetCachedDocs", e);
            }
            return data;
        }
    }
}
