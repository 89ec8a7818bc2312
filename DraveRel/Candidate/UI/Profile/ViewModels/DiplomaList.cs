namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>One uploaded diploma or certificate as the diploma pages list it.</summary>
    public class DiplomaList
    {
        public string DiplomaCode { get; set; }
        public string DiplomaUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string PopupUrl { get; set; }
        public string Extension { get; set; }
        public bool FromServer { get; set; }
        public bool InServer { get; set; }
        public Models.MediaType DiplomaType { get; set; }

        // The view model writes the same three links under lower-case names.
        public string diplomaUrl { get => DiplomaUrl; set => DiplomaUrl = value; }
        public string thumbnailUrl { get => ThumbnailUrl; set => ThumbnailUrl = value; }
        public string popupUrl { get => PopupUrl; set => PopupUrl = value; }
    }
}
