/*
 * Preparer or translator fields: name, address, and a security question with its answer. None is
 * zero.
 */
namespace DraveRel.Enums
{
    public enum I9PreparerTranslatorFieldsEnum
    {
        None = 0,
        LastName,
        FirstName,
        Address,
        CityOrTown,
        State,
        ZipCode,
        PreparerSecurityQuestion,
        PreparerSecurityQuestionAnswer
    }
}
