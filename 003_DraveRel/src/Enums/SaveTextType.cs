namespace DraveRel
{
    /// <summary>
    /// Which label the save button of a document page shows, and so what saving it does next.
    /// </summary>
    public enum SaveTextType
    {
        SAVE,
        SaveText,
        NEXT,
        APPLY,
        ApplyNow,
        JobApply,
        CreateNow,
        SaveUploads,
        UploadText,
        saveAndSubmitApplication,
        saveReturnToComp,
        saveStayOnPage
    }
}
