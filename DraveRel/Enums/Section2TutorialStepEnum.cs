/*
 * Section 2 tutorial steps, with NeedTrustedFriend at zero as the default.
 */
namespace DraveRel.Enums
{
    public enum Section2TutorialStepEnum
    {
        NeedTrustedFriend,
        ShowingButtons,
        RepInstructions
    }
}
