/*
 * Saves one preference as a key and value pair, both strings; the response adds no fields.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class SaveSettingsResponse : BaseResponse
    {
    }
    public class SaveSettingRequest
    {
        public string preferenceKey { get; set; }
        public string preferenceValue { get; set; }
    }
}
