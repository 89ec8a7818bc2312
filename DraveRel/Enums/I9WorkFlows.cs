namespace DraveRel
{
    /// <summary>
    /// Step of the I-9 flow a page is opened for.
    /// </summary>
    public enum I9WorkFlows
    {
        EmployeeSection,
        I9EmployeeInformation,
        I9EmployeeAttestation,
        EmployeeFromI9Verification,
        Preparer,
        I9PreparerInformation,
        I9PreparerUploadDocument,
        I9AgentInformation,
        EmployerRepresentative,
        DocumentUploadI9List,
        E2E
    }
}
