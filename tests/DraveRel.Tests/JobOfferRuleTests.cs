/*
 * Checks, outside any page, how CertificateUploadViewModel.Init turns a certificate tag's numeric
 * status into the upload state the overview shows, and that Init with no tag returns the same
 * model unchanged.
 */
using DraveRel.Enums;
using DraveRel.UI.JobOffers.ViewModels;
using Xunit;
using static DraveRel.ServiceModels.CandidateJobOffersResponse;

namespace DraveRel.Tests
{
    // Rules of the job offers part that hold outside the page cycle.
    public class JobOfferRuleTests
    {
        [Fact]
        public void CertificateTagStatusGivesTheUploadStateTheOverviewShows()
        {
            // Each case builds a fresh view model, so no state carries from one status to the
            // next.
            CertificateUploadStateEnum StateOf(int status) => new CertificateUploadViewModel().Init(new Tags { Status = status, TagName = "Food Handler" }).UploadState;

            Assert.Equal(CertificateUploadStateEnum.Ready, StateOf(7));
            Assert.Equal(CertificateUploadStateEnum.UnderReview, StateOf(5));
            Assert.Equal(CertificateUploadStateEnum.Accepted, StateOf(6));
            Assert.Equal(CertificateUploadStateEnum.Rejected, StateOf(3));
            // A status with no mapping, such as 99, gives Unknown.
            Assert.Equal(CertificateUploadStateEnum.Unknown, StateOf(99));

            var unchanged = new CertificateUploadViewModel { TagName = "CPR" };
            // A null tag leaves the preset TagName in place.
            Assert.Same(unchanged, unchanged.Init(null));
            Assert.Equal("CPR", unchanged.TagName);
        }
    }
}
