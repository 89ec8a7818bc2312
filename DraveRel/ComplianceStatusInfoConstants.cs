namespace DraveRel
{
    /// <summary>
    /// Names of the analytics event and its parameters sent when the I-9 form is started.
    /// </summary>
    public static class AnalyticsConstants
    {
        public const string i9formstartClicked = "i9_form_start_clicked";
        public const string phonenumber = "phone_number";
        public const string emailId = "email_id";
        public const string candidateId = "candidate_id";
        public const string candidateIdTime = "candidate_id_time";
    }

    /// <summary>
    /// The settings key of the candidate id, and the embedded I-9 information page.
    /// </summary>
    public static class ApplicationConstants
    {
        public const string CandidateId = "candidateId";
        public const string I9InfoPage = "DraveRel.I9InfoPage.html";
    }

    /// <summary>
    /// Resource names of the compliance status page's texts.
    /// </summary>
    public static class ResourceStringConstants
    {
        public const string resCandI9Verification = "res_cand_formi9Verification_document_heading";
        public const string canCompliancei9infoheadingtext = "res_cand_i9_more_info";
        public const string resCandI9FormViewDetails = "res_cand_i9Form_view_details";
    }
}
