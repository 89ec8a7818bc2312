/*
 * Support choices, with None at zero as the default.
 */
namespace DraveRel.Enums
{
    public enum SupportOptionsEnum
    {
        None, 
        Faq, 
        Message, 
        Call
    }
}
