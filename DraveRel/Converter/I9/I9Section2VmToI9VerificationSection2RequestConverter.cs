/*
 * Copies each view-model field's current Value into a new request object and returns it. Document
 * codes come from the per-list doc-type and title converters, created fresh on each call, so the
 * class keeps no state between calls. The employer part is filled first, then one of two document
 * branches.
 */
using DraveRel.Enums;
using DraveRel.Models.Request;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Builds the Section 2 submission from the Section 2 view model: the List A documents when
    /// ListA was chosen, else the List B and List C documents, then the employer's part. Document
    /// types and titles go as the server's codes.
    /// </summary>
    public class I9Section2VmToI9VerificationSection2RequestConverter
    {
        public I9VerificationSection2RequestBusinessModel Convert(II9Section2ViewModel section2)
        {
            // The hire date and all employer fields are set before the branch, so they are filled
            // whichever documents were provided.
            var request = new I9VerificationSection2RequestBusinessModel
            {
                HireDate = section2.EmployeeFirstDay.Value,
                EmployerBusinessName = section2.EmployerName.Value,
                EmployerTitle = section2.TitleOfEmployerOrAuthRep.Value,
                EmployerFirstName = section2.AuthRepFirstName.Value,
                EmployerLastName = section2.AuthRepLastName.Value,
                EmployerAddress = section2.EmployerAddress.Value,
                EmployerCity = section2.EmployerCity.Value,
                EmployerState = section2.EmployerState.Value,
                EmployerZip = section2.EmployerZipCode.Value
            };

            // Only ListA takes this branch; every other ProvidedDocsType value, not just a List B
            // and C choice, falls through to the List B and C fields.
            if (section2.ProvidedDocsType == Section2ProvidingDocTypeEnum.ListA)
            {
                // One title converter instance serves both the second and third List A slots.
                var titles = new I9ListADocTitleToDocPkConverter();
                // The first List A document's code comes from the chosen ListADocType. The second
                // and third come from their own Title values.
                request.ListADocumentPk = new I9ListADocTypeToDocPkConverter().Convert(section2.ListADocType);
                request.ListAIssuingAuthority = section2.ListADoc1.IssuingAuthority.Value;
                request.ListADocumentNumber = section2.ListADoc1.DocNumber.Value;
                request.ListAExpirationDate = section2.ListADoc1.ExpirationDate.Value;
                // An Unknown title marks the slot as unused, and its four request fields keep
                // their defaults. For example, a single passport fills only the first set of List
                // A fields.
                if (section2.ListADoc2.Title.Value != I9ListADocTitleEnum.Unknown)
                {
                    request.ListADocumentPk2 = titles.Convert(section2.ListADoc2.Title.Value);
                    request.ListAIssuingAuthority2 = section2.ListADoc2.IssuingAuthority.Value;
                    request.ListADocumentNumber2 = section2.ListADoc2.DocNumber.Value;
                    request.ListAExpirationDate2 = section2.ListADoc2.ExpirationDate.Value;
                }
                if (section2.ListADoc3.Title.Value != I9ListADocTitleEnum.Unknown)
                {
                    request.ListADocumentPk3 = titles.Convert(section2.ListADoc3.Title.Value);
                    request.ListAIssuingAuthority3 = section2.ListADoc3.IssuingAuthority.Value;
                    request.ListADocumentNumber3 = section2.ListADoc3.DocNumber.Value;
                    request.ListAExpirationDate3 = section2.ListADoc3.ExpirationDate.Value;
                }
                // Returning here means List B and C fields are never set alongside List A ones.
                return request;
            }

            // The List B and C documents are copied without any check on their titles, so both
            // sets are always sent in this branch.
            request.ListBDocumentPk = new I9ListBDocTypeToDocPkConverter().Convert(section2.ListBDocType);
            request.ListBIssuingAuthority = section2.ListBDoc.IssuingAuthority.Value;
            request.ListBDocumentNumber = section2.ListBDoc.DocNumber.Value;
            request.ListBExpirationDate = section2.ListBDoc.ExpirationDate.Value;
            request.ListCDocumentPk = new I9ListCDocTypeToDocPkConverter().Convert(section2.ListCDocType);
            request.ListCIssuingAuthority = section2.ListCDoc.IssuingAuthority.Value;
            request.ListCDocumentNumber = section2.ListCDoc.DocNumber.Value;
            request.ListCExpirationDate = section2.ListCDoc.ExpirationDate.Value;
            return request;
        }
    }
}
