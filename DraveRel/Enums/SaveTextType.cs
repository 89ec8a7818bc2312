namespace DraveRel
{
    /// <summary>
    /// Which label the save button of a document page shows, and so what saving it does next.
    /// JobOfferService.GetJobApplyText answers one of three values; each page's switch names them
    /// its own way (next, save, apply), so the spellings are aliases.
    /// </summary>
    public enum SaveTextType
    {
        UploadText,
        NEXT = UploadText,
        CreateNow = UploadText,
        saveReturnToComp = UploadText,
        SaveText,
        SAVE = SaveText,
        SaveUploads = SaveText,
        saveStayOnPage = SaveText,
        JobApply,
        APPLY = JobApply,
        ApplyNow = JobApply,
        saveAndSubmitApplication = JobApply
    }
}
