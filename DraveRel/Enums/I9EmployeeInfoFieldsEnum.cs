/*
 * Employee info fields of I9 Section 1, from name and address through date of birth, contact
 * details and a security question. None is zero.
 */
namespace DraveRel.Enums
{
    public enum I9EmployeeInfoFieldsEnum
    {
        None = 0,
        LastName,
        FirstName,
        MiddleInitial,
        OtherLastNames,
        Address,
        ApartmentNumber,
        CityOrTown,
        State,
        ZipCode,
        DateOfBirth,
        SocialSecurityNumber,
        EmployeeEmail,
        EmployeePhoneNumber,
        SecurityQuestion,
        SecurityQuestionAnswer
    }
}
