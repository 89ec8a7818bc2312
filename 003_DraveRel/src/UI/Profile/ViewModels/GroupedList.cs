using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>One titled group of a grouped list (languages, role categories).</summary>
    public class GroupedList
    {
        public string GroupHeader { get; set; }
        public IEnumerable<object> Items { get; set; }
    }
}
