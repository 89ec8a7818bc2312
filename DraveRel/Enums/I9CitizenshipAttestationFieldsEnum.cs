/*
 * I9 attestation fields: a declaration picker, four status checkboxes, and document pickers and
 * number fields for permanent residents and aliens. None is zero.
 */
namespace DraveRel.Enums
{
    public enum I9CitizenshipAttestationFieldsEnum
    {
        None = 0,
        CitizenshipDeclarationPicker,
        UsCitizenCheckbox,
        NonCitizenNationalCheckbox,
        PermanentResidentCheckbox,
        AlienCheckbox,
        PermanentResidentDocTypePicker,
        PermanentResidentANumber,
        PermanentResidentUscisNumber,
        AlienDocTypePicker,
        AlienWorkExpirationDate,
        AlienANumber,
        AlienUscisNumber,
        AlienI94AdmissionNumber,
        AlienPassportNumber,
        AlienPassportCountry
    }
}
