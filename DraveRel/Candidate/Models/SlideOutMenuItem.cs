/*
 * Describes a menu entry: title, icon source, a target Type and a command parameter string.
 */
using System;

namespace DraveRel.Candidate.Models
{
    public class SlideOutMenuItem
    {
        public string Title { get; set; }

        public string IconSource { get; set; }

        public Type TargetType { get; set; }

        public string CommandParameter { get; set; }
    }
}
