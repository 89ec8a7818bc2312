/*
 * Adds an I9ListADocTitleEnum value to the shared document title fields.
 */
using DraveRel.Enums;

namespace DraveRel.Models
{
    public class I9ListADoc2Or3TitleModel : I9DocumentTitleData
    {
        public I9ListADocTitleEnum EnumValue { get; set; }
    }
}
