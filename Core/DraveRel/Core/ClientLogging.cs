/*
 * Plain data shapes for client-side log records: ClientLogging holds one entry's context, such as
 * module, method, message, device, user and version details, and ClientLogs gathers many entries
 * under one list property.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Core
{
    public class ClientLogging
    {
        public bool IsReported { get; set; }
        public string ModuleName { get; set; }
        public string MethodName { get; set; }
        public string LogTime { get; set; }
        public string Message { get; set; }
        public string Platform { get; set; }
        public int Type { get; set; }
        public string CountryCode { get; set; }
        public string ClientVersion { get; set; }
        public string Language { get; set; }
        public string User { get; set; }
        public string LineNumber { get; set; }
        public string UserId { get; set; }
        public string SourceFilePath { get; set; }
        public string UserType { get; set; }
        public string Model { get; set; }
        public string DeviceOS { get; set; }
        public string CorrelationId { get; set; }
        public ClientLogging()
        {
        }
    }
	
    public class ClientLogs
    {
        /// <summary>
        /// Starts null because the constructor creates no list, so callers must assign a list
        /// before adding entries.
        /// </summary>
        public List<ClientLogging> clientLogs { get; set; }        
        public ClientLogs()
        {
        }
    }
}
