/*
 * Adds a ListADocTypeEnum value to the shared document title fields.
 */
using DraveRel.Enums;

namespace DraveRel.Models
{
    public class I9ListADocTitleDataModel : I9DocumentTitleData
    {
        public ListADocTypeEnum EnumValue { get; set; }
    }
}
