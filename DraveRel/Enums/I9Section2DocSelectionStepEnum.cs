/*
 * Steps of Section 2 document selection, with NothingSelected at zero as the default and
 * SelectionComplete last.
 */
namespace DraveRel.Enums
{
    public enum I9Section2DocSelectionStepEnum
    {
        NothingSelected,
        ListADocSelection,
        ListADocPerResAlienDocSelection,
        ListADocPicUpload,
        ListBDocSelection,
        ListCDocSelection,
        SelectionComplete
    }
}
