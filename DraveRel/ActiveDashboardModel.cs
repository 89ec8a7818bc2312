/*
 * Plain data holder that bundles what a candidate dashboard shows: compliance tags, profile
 * details, shifts, matched job offers, experience entries, a pending job verification count, a
 * pre-check-in time span and a document-expiry configuration string. It has no behavior.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.Models;
using DraveRel.Models;
using Newtonsoft.Json;
using Utilities;

namespace DraveRel
{
    public class ActiveDashboardModel
    {
        public List<CandidateTags> candidateComplinaces { get; set; }
        public CandidateProfileDetails profileData { get; set; }
        public List<MyShiftDetails> myShiftDetails { get; set; }
        public List<CandidateJobOffer> matchedJobOffers { get; set; }
        public List<ExperienceDetails> experienceDetails { get; set; }
        public int PendingJobVerificationCount { get; set; }
        public TimeSpan PreCheckinTimes { get; set; }
        public string documentExpiryNotificationConfigValue { get; set; }
        public List<ComplianceModel> pendingJobCompliancesTags { get; set; }
    }
}
