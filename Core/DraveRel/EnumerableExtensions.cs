using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DraveRel
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items of a non-generic source as a read-only list; a source that already is one is
        /// returned as it is.
        /// </summary>
        public static IReadOnlyList<object> ToReadOnlyList(this IEnumerable source)
        {
            return source as IReadOnlyList<object> ?? source.Cast<object>().ToList();
        }
    }
}
