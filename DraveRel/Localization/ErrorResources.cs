namespace DraveRel.Localization {
    /// <summary>
    /// Error and message strings (ErrorResources.resx). CustomResourceManager reads them by this
    /// type's full name when US_AppResources has no text for a key.
    /// </summary>
    public class ErrorResources {
    }
}
