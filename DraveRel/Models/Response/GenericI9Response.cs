/*
 * A generic wrapper that pairs a typed payload with a list of Core.Base responses; the list starts
 * empty, not null.
 */
using Core.Base;
using System.Collections.Generic;

namespace DraveRel.Models.Response
{
    public class GenericI9Response<T>
    {
        public T Data { get; set; }

        public IList<global::Core.Base.Response> Responses { get; set; } = new List<global::Core.Base.Response>();
    }
}
