/*
 * SettingAlert holds one candidate preference as a key and value. It can also hold a nested list
 * of further SettingAlert entries. NotificationSettings pairs a settings type with a value, both
 * strings.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;
    using DraveRel.Utilities;

    public class SettingAlert
    {
        public string preferenceKey { get; set; }
        public string preferenceValue { get; set; }
        public int candidateId { get; set; }
        public List<SettingAlert>settingalert { get; set; }
    }
    public class NotificationSettings
    {
        public string SettingsType { get; set; }
        public string SettingsValue { get; set; }
    }
}
