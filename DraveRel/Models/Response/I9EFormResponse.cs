/*
 * A flat response for a filled I9 e-form. It holds candidate identity, address and contact,
 * citizenship and alien details, preparers, three List A document slots, one List B and one List C
 * document, employer details and a Core.Base response list. Date fields are mixed: the birth date
 * and the List A expirations are strings, while List B, List C, the hire date and the work
 * authorization end use nullable DateTime, so each needs handling by its own type.
 */
using Core.Base;
using System;
using System.Collections.Generic;

namespace DraveRel.Models.Response
{
    public class I9EFormResponse
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string MaidenName { get; set; }
        public string Address { get; set; }
        public string Apt { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        /// <summary>
        /// Held as text and not parsed into a date.
        /// </summary>
        public string Dob { get; set; }
        public string Ssn { get; set; }
        public bool AppliedSsnFor { get; set; }
        public string EmailAddress { get; set; }
        public string TelephoneNumber { get; set; }
        public string Status { get; set; }
        public string Location { get; set; }
        public string CitizenshipStatus { get; set; }
        public string AlienDocType { get; set; }
        public string LprAlienNumber { get; set; }
        public string AlienNumber { get; set; }
        public string AdmissionNumber { get; set; }
        public string Passport { get; set; }
        public string PassportIssuingAuthority { get; set; }
        /// <summary>
        /// Nullable, so an absent value is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? AuthorizedToWorkUntil { get; set; }
        /// <summary>
        /// A list, so more than one preparer can be returned.
        /// </summary>
        public List<I9PreparerDetailsBO> Preparers { get; set; }
        public string ListADocumentPk { get; set; }
        public string ListAIssuingAuthority { get; set; }
        public string ListADocumentNumber { get; set; }
        public string ListAExpirationDate { get; set; }
        /// <summary>
        /// The second and third List A slots repeat the first slot's fields with suffixes 2 and 3;
        /// the single ListANoExpirationDate flag sits among them with no per-slot copy.
        /// </summary>
        public string ListADocumentPk2 { get; set; }
        public string ListAIssuingAuthority2 { get; set; }
        public string ListADocumentNumber2 { get; set; }
        public string ListAExpirationDate2 { get; set; }
        public bool ListANoExpirationDate { get; set; }
        public string ListADocumentPk3 { get; set; }
        public string ListAIssuingAuthority3 { get; set; }
        public string ListADocumentNumber3 { get; set; }
        public string ListAExpirationDate3 { get; set; }
        public string ListAi766CategoryCode { get; set; }
        public string ListAi766CountryOfBirth { get; set; }
        public string ListBDocumentPk { get; set; }
        public string ListBIssuingAuthority { get; set; }
        public string ListBDocumentNumber { get; set; }
        /// <summary>
        /// Unlike List A, the List B and List C expirations are nullable DateTime values.
        /// </summary>
        public DateTime? ListBExpirationDate { get; set; }
        public string ListBExtra { get; set; }
        public bool ListBNoExpirationDate { get; set; }
        public string ListCDocumentPk { get; set; }
        public string ListCIssuingAuthority { get; set; }
        public string ListCDocumentNumber { get; set; }
        public DateTime? ListCExpirationDate { get; set; }
        public string ListCExtra { get; set; }
        public bool ListCNoExpirationDate { get; set; }
        public DateTime? HireDate { get; set; }
        public string EmployerBusinessName { get; set; }
        public string EmployerTitle { get; set; }
        public string EmployerFirstName { get; set; }
        public string EmployerLastName { get; set; }
        public string EmployerAddress { get; set; }
        public string EmployerCity { get; set; }
        public string EmployerState { get; set; }
        public string EmployerZip { get; set; }
        /// <summary>
        /// Has no initializer, so it starts null, unlike the list in GenericI9Response.
        /// </summary>
        public List<global::Core.Base.Response> Responses { get; set; }
    }
}
