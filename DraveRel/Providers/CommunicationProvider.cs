/*
 * Declares the event-argument types, delivery-mode constants and JSON payload shapes used for chat
 * and event traffic. Incoming chat events come in two shapes: ChatEventDetails extends
 * PublishEvent and keeps its message fields flat, while CometEvent repeats the eventId and
 * eventType keys and nests the message as a ChatMessage built on EventMessage. The JsonProperty
 * attributes fix the camelCase keys that Newtonsoft.Json reads and writes.
 */
using System;
using System.Net.Http;
using DraveRel.Models;
using DraveRel.ServiceModels;
using Newtonsoft.Json;
using DraveRel.Utilities;
using Core;
using Plugin.Media.Abstractions;
using Plugin.Media;

namespace DraveRel.Providers
{
    public class EventReceivedArgs : EventArgs
    {
        /// <summary>
        /// Carries the event body as a plain string, not as one of the typed models below.
        /// </summary>
        public string EventData { set; get; }
    }
    public class PollEventReceivedArgs : EventArgs { }
    public class MessageReceivedEventArgs : EventArgs { }

    public class EventMode
    {
        /// <summary>
        /// These are constants instead of an enum, so mode values are compared as raw shorts, 0 and
        /// 1.
        /// </summary>
        public const short SIGNALR = 0;
        public const short POLLING = 1;
    }

    /// <summary>
    /// This class has no JsonProperty attributes, so when reading JSON Newtonsoft matches its
    /// property names without regard to case.
    /// </summary>
    public class MessageEnvelope
    {
        public int MessageId { get; set; }
        public MessageType MessageType { get; set; }
        public Message Message { get; set; }
    }
    public class Message
    {
        public string AttachmentUrl { get; set; }
        public string GroupName { get; set; }
        public string SenderUserId { get; set; }
    }
    public class NewChatReceivedEventArgs : EventArgs
    {
        public int DialogueId { get; set; }
        public int MessageId { get; set; }
    }
    public class ScreenshotCaptureEventArgs : EventArgs
    {
        public int MessageId { get; set; }
    }

    public class ConnectionEstablishedEventArgs : EventArgs
    {
        public string ConnectionId { get; set; }
    }
    public class PublishEvent
    {
        [JsonProperty("eventId")]
        public int EventId { get; set; }
        [JsonProperty("eventType")]
        public EventTypes EventType { get; set; }
    }
    public class ChatEventDetails : PublishEvent
    {
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("attachmentUrl")]
        public string AttachmentUrl { get; set; }
        [JsonProperty("groupName")]
        public string GroupName { get; set; }
        [JsonProperty("senderUserId")]
        public string SenderUserId { get; set; }
        [JsonProperty("dialogueId")]
        public int DialogueId { get; set; }
        [JsonProperty("messageId")]
        public int MessageId { get; set; }
    }

    /// <summary>
    /// Does not inherit PublishEvent: eventId and eventType are declared again, so a change to
    /// either key must be made in both classes.
    /// </summary>
    public class CometEvent
    {
        [JsonProperty("eventId")]
        public int EventId { get; set; }
        [JsonProperty("eventType")]
        public EventTypes EventType { get; set; }
        [JsonProperty("senderUserId")]
        public string SenderUserId { get; set; }
        [JsonProperty("eventMessage")]
        public ChatMessage EventMessage { get; set; }
    }

    public class ChatMessage : EventMessage
    {
        [JsonProperty("attachmentUrl")]
        public string AttachmentUrl { get; set; }
        [JsonProperty("groupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// Nullable, so a missing or null appMessageId stays null rather than becoming Guid.Empty.
        /// </summary>
        [JsonProperty("appMessageId")]
        public Guid? AppMessageId { get; set; }
        /// <summary>
        /// The key is dialogId here but dialogueId in ChatEventDetails.
        /// </summary>
        [JsonProperty("dialogId")]
        public int DialogId { get; set; }
        [JsonProperty("fromUserId")]
        public int FromUserId { get; set; }
        [JsonProperty("toUserId")]
        public int ToUserId { get; set; }
        [JsonProperty("sendDate")]
        public DateTimeOffset SendDate { get; set; }
        [JsonProperty("hasRead")]
        public bool HasRead { get; set; }
        /// <summary>
        /// Non-nullable: when readDate is absent, the property stays at default(DateTimeOffset).
        /// </summary>
        [JsonProperty("readDate")]
        public DateTimeOffset ReadDate { get; set; }
        [JsonProperty("senderType")]
        public int SenderType { get; set; }
    }
    public class EventMessage
    {
        [JsonProperty("messageId")]
        public int MessageId { set; get; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
    class QueueHandler
    {

    }
}
