/*
 * Upload states where Ready is zero, so a new value starts as Ready.
 */
namespace DraveRel.Enums
{
    public enum UploadStateEnum
    {
        Ready,
        Uploading,
        Success,
        Error
    }
}
