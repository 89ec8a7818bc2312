/*
 * Request body naming the screen, FAQ section and HelpRequestType, with details holding issue
 * text, voice-message bytes and an extension; Newtonsoft writes the byte array as base64.
 */
namespace DraveRel.ServiceModels
{
    public class HelpRequest
    {
        public string screenName { get; set; }
        public string faqSection { get; set; }
        public HelpRequestType requestType { get; set; }
        public HelpRequestDetails requestDetails { get; set; }
    }

    public class HelpRequestDetails
    {
        public string issueTextMessage { get; set; }
        public byte[] issueVoiceMessage { get; set; }
        public string extension { get; set; }
    }
}
