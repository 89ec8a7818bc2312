namespace DraveRel.Models.Enums
{
    /// <summary>
    /// Keys of the texts AppDataDictionaryPageService gives; each name is a resource name.
    /// </summary>
    public enum AppDataKeyEnum
    {
        LoadingText
    }
}
