/*
 * Document request and reference shapes. A DocumentRequest wraps a Document whose pages hold raw
 * byte content and attribute maps. DeleteDocument names one document URL for a candidate, and
 * DocumentUrlList carries several URLs.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
	public class DocumentRequest
	{
		public  Document document { get; set; }
	}

	public class Document
	{
		public List<DocumentPage> documentPages { get; set; }
		public string documentType { get; set; }
		public string mediaType { get; set; }
		public string subtype { get; set; }
		public Dictionary<string, string> documentAttributesList { get; set; }
		/// <summary>
		/// Non-nullable, so an unset expiry is DateTime.MinValue.
		/// </summary>
		public DateTime expiryDate { get; set; }
	}

	public class DocumentPage
	{
		public byte[]  content { get; set; }
		public Dictionary<string, string> documentPageAttributesList { get; set; }
		public int documentId { get; set; }	
	}

	public class DeleteDocument
	{
		public string CandidateId { get; set; }
		public string documentUrl { get; set; }
	}

	public class DocumentUrlList
	{
		public List<string> documentUrl { get; set; }
	}
}
