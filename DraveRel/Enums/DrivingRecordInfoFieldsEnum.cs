/*
 * Driving record form fields, numbered from zero with Unknown first.
 */
namespace DraveRel.Enums
{
    public enum DrivingRecordInfoFieldsEnum
    {
        Unknown,
        FirstName,
        MiddleName,
        LastName,
        Ssn,
        DateOfBirth,
        DriversLicenseNumber,
        StateOfIssuance
    }
}
