using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// One titled group of a grouped list (languages, role categories); a grouped collection view
    /// shows GroupHeader above the group's items.
    /// </summary>
    public class GroupedList : IEnumerable<object>
    {
        public string GroupHeader { get; set; }
        public IEnumerable<object> Items { get; set; } = Enumerable.Empty<object>();
        public int Count => Items.Count();

        public IEnumerator<object> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
