/*
 * Holds the state for rating a client on a timesheet: the client name, the rating, the selected
 * tag ids and the feedback codes fetched from ProfileService. Feedback codes are loaded, either
 * synchronously or asynchronously, into FeedBackCodesList. SetRatingTagItems then turns them into
 * RatingTagDictionary, keyed by rating value. SubmitFeedback copies the rating, the current time
 * and TagIdList onto the supplied details and sends them through TimeSheetService.
 * SetRatingTagItems only builds entries after one of the two load methods has filled
 * FeedBackCodesList; before that it leaves the dictionary empty.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.UI.Timesheets.ViewModels;
using DraveRel.Core;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.Candidate.UI.Timesheets.ViewModels
{
    public class EmployeeFeedbackVM: global::Core.Base.BaseViewModel
    {
        public TimeSheetDetails timeSheetDetails;
        string clientName;
        double rating;
        /// <summary>
        /// Maps a rating value to that rating's question and its selectable tags, and is rebuilt by
        /// SetRatingTagItems.
        /// </summary>
        public Dictionary<int, RatingItem> RatingTagDictionary;
        int timeSheetId;

        List<FeedbackCodeList> feedBackCodesList;
        List<string> tagIdList;

        public int TimeSheetId
        {
            get { return timeSheetId; }
            private set
            {
                timeSheetId = value;
                OnPropertyChanged("TimeSheetId");
            }
        }

        public EmployeeFeedbackVM(ClientRatingDetails clientRatingDetails)
        {   
            this.ClientName = clientRatingDetails.ClientName;
            RatingTagDictionary = new Dictionary<int, RatingItem>();
            // This list starts empty, and SubmitFeedback sends it as the feedback codes, so the
            // ids callers add here are what get submitted.
            TagIdList = new List<string>();
           
            // TimeSheetId has a private setter, so it is only set here from the supplied details.
            TimeSheetId = clientRatingDetails.TimesheetId;

        }

        public async Task<bool> SubmitFeedback(ClientRatingDetails clientRatingDetails, double ratn)
        {
            try
            {
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // value: 3.5 becomes 4 and 2.5 becomes 2.
                clientRatingDetails.Rating = Convert.ToInt32(ratn);
                
                clientRatingDetails.FeedbackDate = DateTime.Now;
                // The feedback codes sent are whatever TagIdList holds at the moment of
                // submission.
                clientRatingDetails.FeedbackCodes = this.TagIdList;
                await TimeSheetService.Instance().SubmitFeedback(clientRatingDetails);

            }
            catch (Exception e)
            {
                Logger.Log("EmployeeFeedbackVM", e, AppLogLevel.Error, ErrorInducedIn.BusinessLogic);
                return false;
            }
            // Returns true only when the service call completed; a failure is logged and false
            // is returned.
            return true;
        }

        public double Rating
        {
            get
            {
                return rating;
            }
            set
            {
                // A change notification is raised only when the value actually differs, so setting
                // the same rating again is silent.
                if (rating != value)
                {
                    rating = value;
                    OnPropertyChanged("Rating");
                }
            }
        }

        public string ClientName
        {
            get
            {
                return clientName;
            }
            set
            {
                if (clientName != value)
                {
                    clientName = value;
                    OnPropertyChanged("ClientName");
                }
            }
        }

        public List<FeedbackCodeList> FeedBackCodesList
        {
            get
            {
                // The getter never returns null, because a null assigned through the setter is
                // replaced with a new empty list on the next read.
                if (feedBackCodesList == null)
                {
                    feedBackCodesList = new List<FeedbackCodeList>();
                }
                return feedBackCodesList;
            }
            set
            {
                feedBackCodesList = value;
            }
        }


        public List<string> TagIdList
        {
            get
            {
                return tagIdList;
            }

            set
            {
                tagIdList = value;
            }
        }

        public void SetFeedBackListFromBusiness()
        {
            FeedBackCodesList = ProfileService.Instance().GetFeedbackCodesFromBusiness();
        }

        public async Task SetFeedBackList()
        {
            FeedBackCodesList = await ProfileService.Instance().GetFeedbackCodes();
           
        }
        
      
        public void SetRatingTagItems()
        {
            if (FeedBackCodesList!=null && FeedBackCodesList.Count > 0)
            {
                foreach (var feedbackList in FeedBackCodesList)
                {
                    // Clear runs once per outer element, including null ones. After the loop the
                    // dictionary therefore holds only the entries from the last element of
                    // FeedBackCodesList, and it is empty if that element is null or has no codes.
                    RatingTagDictionary.Clear();
                    if (feedbackList != null && feedbackList.codes != null && feedbackList.codes.Count > 0)
                    {
                        RatingItem ratingItem = null;
                        List<FeedbackTag> tagsList = null;
                        FeedbackTag tag = null;
                        foreach (var candidateFeedbackCodes in feedbackList.codes)
                        {
                            if (candidateFeedbackCodes != null)
                            {
                                ratingItem = new RatingItem();
                                ratingItem.question = candidateFeedbackCodes.question;
                                tagsList = new List<FeedbackTag>();
                                // A code with no feedbackCodes still gets an entry, with an empty
                                // tag list.
                                if (candidateFeedbackCodes.feedbackCodes != null && candidateFeedbackCodes.feedbackCodes.Count > 0)
                                {
                                    foreach (var feedbackCode in candidateFeedbackCodes.feedbackCodes)
                                    {
                                        tag = new FeedbackTag()
                                        {
                                            feedbackCode = feedbackCode.feedbackCode,
                                            codeName = feedbackCode.codeName
                                        };

                                        tagsList.Add(tag);
                                    }
                                }
                                ratingItem.feedbacks = tagsList;
                                // Add throws if two codes in the same element share a rating, and
                                // nothing here catches that exception. Codes rated 1 to 5 produce
                                // five entries.
                                RatingTagDictionary.Add(candidateFeedbackCodes.rating, ratingItem);
                            }
                        }
                    }
                }
            }
            
        }
    }
}
