using System.Collections.Generic;
using Newtonsoft.Json;
using Core.Base;
using Utilities;

namespace DraveRel
{
    /// <summary>
    /// Registration of the device with the push notification service.
    /// </summary>
    public class NotificationServiceModel
    {
        /// <summary>
        /// PNS Platform-unique identifier for device/channel, to which the messages need to be sent.
        /// This will typically be PNS Handle for the device/channel
        /// </summary>
        [JsonProperty(PropertyName = "handle")]
        public string Handle { get; set; }

		/// <summary>
		/// OS specific identifier
		/// </summary>
		[JsonProperty(PropertyName = "platform")]
		public int Platform { get; set; }


		[JsonProperty(PropertyName = "userTags")]
		public string UserTags { get; set; }

        [JsonProperty(PropertyName = "isPreferredDevice")]
        public bool IsPreferredDevice { get; set; }

		[JsonProperty(PropertyName = "languageCode")]
		public string LanguageCode { get; set; }

		[JsonProperty(PropertyName = "receiverId")]
		public int ReceiverId { get; set; }

		[JsonProperty(PropertyName = "userType")]
		public string UserType { get; set; }

		/// <summary>
		/// The previous handle, so the server can replace an outdated registration and avoid
		/// keeping a duplicate.
		/// </summary>
		[JsonProperty(PropertyName = "oldHandle")]
		public string oldHandle { get; set; }

		[JsonProperty(PropertyName = "appVersion")]
		public string appVersion { get; set; }

		/// <summary>
		/// Free-form name and value pairs that describe the device.
		/// </summary>
		[JsonProperty(PropertyName = "deviceAttributes")]
		public ICollection<DeviceAttribute> DeviceAttributes { get; set; }


	}

	/// <summary>
	/// registrationDetails is a raw string. Any structure inside it is parsed by the caller.
	/// </summary>
	public class PushResponse:BaseResponse
    {
		[JsonProperty(PropertyName = "registrationDetails")]
		public string registrationDetails { get; set; }
	}
	public class DeviceAttribute
	{
        /// <summary>
        /// Key of the attribute
        /// </summary>
        [JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

        /// <summary>
        /// Value of the attribute
        /// </summary>
        [JsonProperty(PropertyName = "value")]
		public string Value { get; set; }
	}
}
