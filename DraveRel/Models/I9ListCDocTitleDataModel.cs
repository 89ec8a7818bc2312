/*
 * Adds a ListCDocTypeEnum value to the shared document title fields.
 */
using DraveRel.Enums;

namespace DraveRel.Models
{
    public class I9ListCDocTitleDataModel : I9DocumentTitleData
    {
        public ListCDocTypeEnum EnumValue { get; set; }
    }
}
