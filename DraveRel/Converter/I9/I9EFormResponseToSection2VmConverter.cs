/*
 * Builds the Section 2 view model from the server's form in two stages. First, an initialiser sets
 * the attested citizenship, the work-until date and the three document types decoded from their
 * codes. Then the document details and employer fields are written onto the objects those types
 * prepared. Only the List A expiration dates are parsed from text; every other value is assigned
 * as received.
 */
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Fills a Section 2 view model (documents and employer) from the I-9 form the server holds.
    /// The document types are set first, because setting a type resets that list's rules.
    /// </summary>
    public class I9EFormResponseToSection2VmConverter
    {
        public II9Section2ViewModel Convert(I9EFormResponse form)
        {
            // One converter serves the titles of both the second and the third List A documents.
            var titles = new I9ListADocTitleToDocPkConverter();
            // ProvidedDocsType rests only on whether a List B code came. Null or empty means List
            // A; any code at all, even the placeholder, means Lists B and C. Unknown codes decode
            // to NoDocSelected.
            var vm = new I9Section2ViewModel
            {
                AttestedCitizenship = new IntToCitizenshipEnumConverter().Convert(form.CitizenshipStatus),
                WorkUntilDate = form.AuthorizedToWorkUntil,
                ListADocType = new I9ListADocTypeToDocPkConverter().ConvertBack(form.ListADocumentPk),
                ListBDocType = new I9ListBDocTypeToDocPkConverter().ConvertBack(form.ListBDocumentPk),
                ListCDocType = new I9ListCDocTypeToDocPkConverter().ConvertBack(form.ListCDocumentPk),
                ProvidedDocsType = string.IsNullOrEmpty(form.ListBDocumentPk) ? Enums.Section2ProvidingDocTypeEnum.ListA : Enums.Section2ProvidingDocTypeEnum.ListBandC
            };

            // The first List A document has no title code, so its title stays as its document type
            // set it.
            SetListADoc(vm.ListADoc1, null, form.ListAIssuingAuthority, form.ListADocumentNumber, form.ListAExpirationDate);
            SetListADoc(vm.ListADoc2, titles.ConvertBack(form.ListADocumentPk2), form.ListAIssuingAuthority2, form.ListADocumentNumber2, form.ListAExpirationDate2);
            SetListADoc(vm.ListADoc3, titles.ConvertBack(form.ListADocumentPk3), form.ListAIssuingAuthority3, form.ListADocumentNumber3, form.ListAExpirationDate3);

            vm.ListBDoc.IssuingAuthority.Value = form.ListBIssuingAuthority;
            vm.ListBDoc.DocNumber.Value = form.ListBDocumentNumber;
            vm.ListBDoc.ExpirationDate.Value = form.ListBExpirationDate;
            vm.ListCDoc.IssuingAuthority.Value = form.ListCIssuingAuthority;
            vm.ListCDoc.DocNumber.Value = form.ListCDocumentNumber;
            vm.ListCDoc.ExpirationDate.Value = form.ListCExpirationDate;

            vm.EmployeeFirstDay.Value = form.HireDate;
            vm.EmployerName.Value = form.EmployerBusinessName;
            vm.TitleOfEmployerOrAuthRep.Value = form.EmployerTitle;
            vm.AuthRepFirstName.Value = form.EmployerFirstName;
            vm.AuthRepLastName.Value = form.EmployerLastName;
            vm.EmployerAddress.Value = form.EmployerAddress;
            vm.EmployerCity.Value = form.EmployerCity;
            vm.EmployerState.Value = form.EmployerState;
            vm.EmployerZipCode.Value = form.EmployerZip;

            return vm;
        }

        /// <summary>
        /// A null title keeps the one the document type set up.
        /// </summary>
        private static void SetListADoc(II9ListADocDataViewModel doc, Enums.I9ListADocTitleEnum? title, string issuingAuthority, string number, string expirationDate)
        {
            // A null title and the Unknown title both keep the existing one, so a missing or
            // unrecognised code for document 2 or 3 changes nothing.
            if (title.HasValue && title.Value != Enums.I9ListADocTitleEnum.Unknown) doc.Title.Value = title.Value;
            doc.IssuingAuthority.Value = issuingAuthority;
            doc.DocNumber.Value = number;
            doc.ExpirationDate.Value = I9EFormResponseToSection1VmConverter.ParseDate(expirationDate);
        }
    }
}
