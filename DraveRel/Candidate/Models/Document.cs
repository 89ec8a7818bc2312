/*
 * Declares two enums that classify candidate files by media format and by document purpose. Each
 * member is pinned to an explicit integer.
 */
namespace DraveRel.Candidate.Models
{
    public enum MediaType
    {
        Video = 0,
        Image = 1,
        Pdf = 2,
        WordDocument =3
    }
    public enum DocumentType
    {
        IdProof = 0,
        Contract = 1,
        ProfilePhoto = 2,
        Certificate = 3,
        ProfileVideo = 4,
        TempContainer = 5,
        MasterTemplate = 6,
        OrderRequirements = 7,
        Resume = 8,
        ContractSign = 9,
        ChatMedia = 10,
        Reports = 11,
        CandidateConsentForms = 12,
        I9CandidateDocument = 13
    }

   
}
