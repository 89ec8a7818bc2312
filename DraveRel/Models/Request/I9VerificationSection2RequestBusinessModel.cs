using System;

namespace DraveRel.Models.Request
{
    /// <summary>
    /// The I-9 Section 2 submission. The I-9 pages build it from their view model and the profile
    /// service posts it unchanged; no field is read on the way. Its fields carry the names of the
    /// server's I-9 form (I9EFormResponse), from which the review pages read the same data back.
    /// </summary>
    public class I9VerificationSection2RequestBusinessModel
    {
        public string ListADocumentPk { get; set; }
        public string ListAIssuingAuthority { get; set; }
        public string ListADocumentNumber { get; set; }
        public DateTime? ListAExpirationDate { get; set; }
        public string ListADocumentPk2 { get; set; }
        public string ListAIssuingAuthority2 { get; set; }
        public string ListADocumentNumber2 { get; set; }
        public DateTime? ListAExpirationDate2 { get; set; }
        public string ListADocumentPk3 { get; set; }
        public string ListAIssuingAuthority3 { get; set; }
        public string ListADocumentNumber3 { get; set; }
        public DateTime? ListAExpirationDate3 { get; set; }
        public string ListBDocumentPk { get; set; }
        public string ListBIssuingAuthority { get; set; }
        public string ListBDocumentNumber { get; set; }
        public DateTime? ListBExpirationDate { get; set; }
        public string ListCDocumentPk { get; set; }
        public string ListCIssuingAuthority { get; set; }
        public string ListCDocumentNumber { get; set; }
        public DateTime? ListCExpirationDate { get; set; }
        public DateTime? HireDate { get; set; }
        public string EmployerBusinessName { get; set; }
        public string EmployerTitle { get; set; }
        public string EmployerFirstName { get; set; }
        public string EmployerLastName { get; set; }
        public string EmployerAddress { get; set; }
        public string EmployerCity { get; set; }
        public string EmployerState { get; set; }
        public string EmployerZip { get; set; }
    }
}
