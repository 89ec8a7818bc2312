/*
 * Adds a ListBDocTypeEnum value to the shared document title fields.
 */
using DraveRel.Enums;

namespace DraveRel.Models
{
    public class I9ListBDocTitleDataModel : I9DocumentTitleData
    {
        public ListBDocTypeEnum EnumValue { get; set; }
    }
}
