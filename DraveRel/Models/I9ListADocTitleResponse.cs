/*
 * Pairs List A title data with a list of Core.Base.Response entries, and both lists start empty.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class I9ListADocTitleResponse
    {
        public IList<I9ListADocTitleDataModel> Data { get; set; } = new List<I9ListADocTitleDataModel>();

        public IList<global::Core.Base.Response> Responses { get; set; } = new List<global::Core.Base.Response>();
    }
}
