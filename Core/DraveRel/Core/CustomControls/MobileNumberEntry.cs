using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The entry of a mobile number (the edit-number pop-up of the code screen).
    /// </summary>
    public class MobileNumberEntry : Entry
    {
    }
}
