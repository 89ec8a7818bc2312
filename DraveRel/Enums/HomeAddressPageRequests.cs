/// <summary>
/// Which flow opened the home address page: sign-up (Registeration), the profile, the I-9 forms
/// (I9, I9Form, I9VerificationForm, AddessFromI9VerificationForm), the details step, or None.
/// </summary>
public enum HomeAddressPageRequests
{
    None,
    Registeration,
    EnterDetails,
    Profile,
    I9,
    I9Form,
    I9VerificationForm,
    AddessFromI9VerificationForm
}
