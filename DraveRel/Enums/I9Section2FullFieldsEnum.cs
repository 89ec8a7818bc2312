/*
 * Every field of the I9 Section 2 form. It covers employee name and citizenship, then up to three
 * List A documents and one each from Lists B and C. Each document has a title, issuing authority,
 * number and expiration date. Employer and representative details follow.
 */
namespace DraveRel.Enums
{
    public enum I9Section2FullFieldsEnum
    {
        Unknown,
        LastName,
        FirstName,
        MiddleInitial,
        Citizenship,
        ListADoc1DocumentTitle,
        ListADoc1IssuingAuthority,
        ListADoc1DocumentNumber,
        ListADoc1ExpirationDate,
        ListADoc2DocumentTitle,
        ListADoc2IssuingAuthority,
        ListADoc2DocumentNumber,
        ListADoc2ExpirationDate,
        ListADoc3DocumentTitle,
        ListADoc3IssuingAuthority,
        ListADoc3DocumentNumber,
        ListADoc3ExpirationDate,
        ListBDoc1DocumentTitle,
        ListBDoc1IssuingAuthority,
        ListBDoc1DocumentNumber,
        ListBDoc1ExpirationDate,
        ListCDoc1DocumentTitle,
        ListCDoc1IssuingAuthority,
        ListCDoc1DocumentNumber,
        ListCDoc1ExpirationDate,
        FirstDayDate,
        AuthorizedRepSignatureA,
        TodayDateA,
        AuthorizedRepTitle,
        AuthorizedRepLastName,
        AuthorizedRepFirstName,
        EmployerName,
        EmployerAddress,
        EmployerCity,
        EmployerState,
        EmployerZip,
        /// <summary>
        /// Fields suffixed B, together with DateRehire and the unnumbered document fields, form a
        /// second group next to the A-suffixed signature and date.
        /// </summary>
        LastNameB,
        FirstNameB,
        MiddleInitialB,
        DateRehire,
        DocumentTitle,
        DocumentNumber,
        ExpirationDate,
        AuthorizedRepSignatureB,
        TodayDateB,
        AuthorizedRepNameB,
        /// <summary>
        /// Security question and answer come last, after the B group.
        /// </summary>
        SecurityQuestion,
        SecurityAnswer
    }
}
