/*
 * Requests verification for an event type over the listed channels, with a flag that allows SMS
 * short codes.
 */
using DraveRel.Candidate.Models;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class NumberVerificationRequest
    {
		public int EventType { get; set; }
		public List<Channels> Channels { get; set; }

        public bool AllowSmsShortCode { get; set; }
    }

    
}
