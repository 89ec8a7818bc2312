/*
 * Uploads a screenshot as raw bytes with its extension, along with the device make and model,
 * operating system, app version, screen name, a timestamp, an accepted flag, and the candidate's
 * name and email.
 */
using System;

namespace DraveRel.ServiceModels
{
    public class SubmitScreenShotRequest
    {
        public byte[] filecontent  { get; set; }
        public string extension { get; set; }
        public string deviceMake { get; set; }
        public string deviceModel { get; set; }
        public string operatingSystem { get; set; }
        public string appVersion { get; set; }
        public string screenName { get; set; }
        public DateTime timestamp { get; set; }
        public bool isAccepted { get; set; }
        public string candidateName { get; set; }
        public string emailId { get; set; }
    }
}
