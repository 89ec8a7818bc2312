/*
 * A candidate's bank account, identity number, civil status, nationality and permit fields, with
 * OTP data: a transaction reference id, a Channel of type and code, and an event type.
 */
namespace DraveRel.Candidate.Models
{
	using System;

	public class BankDetails
	{
		
		public string IBAN
		{
			get;
			set;
		}
		public string accountHolderName
		{
			get;
			set;
		}
		public string candidateId
		{
			get;
			set;
		}
		public string AHVNumber
		{
			get;
			set;
		}
		public int civilStatus
		{
			get;
			set;
		}
		public int nationality
		{
			get;
			set;
		}

		public string OtpTransactionReferenceId { get; set; }

		/// <summary>
		/// Nullable, so an absent expiry stays null instead of DateTime.MinValue.
		/// </summary>
		public DateTime? expiryDate
		{
			get;
			set;
		}
		public int permit
		{
			get;
			set;
		}
		public Channel Channel { get; set; }
		public int EventType { get; set; }
		public string sortCode
		{
			get;
			set;
		}
		public string nin { get; set; }
		public string roleReferenceNumber { get; set; }
	}
}
