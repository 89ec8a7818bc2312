/*
 * Whether List A documents or List B and C documents are provided.
 */
namespace DraveRel.Enums
{
    public enum Section2ProvidingDocTypeEnum
    {
        Unknown,
        ListA,
        ListBandC
    }
}
