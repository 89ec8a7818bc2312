/*
 * Holds three List A document title slots for an I9 form, each an enum value.
 */
using DraveRel.Enums;

namespace DraveRel.Models
{
    public class ListADocTitlesModel
    {
        public I9ListADocTitleEnum Doc1 {get;set;}
        public I9ListADocTitleEnum Doc2 {get;set;}
        public I9ListADocTitleEnum Doc3 {get;set;}
    }
}
