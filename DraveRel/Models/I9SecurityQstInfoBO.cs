/*
 * Holds one security question and its answer as plain strings.
 */
namespace DraveRel.Models
{
    public class I9SecurityQstInfoBO
    {
        public string Question { get; set; }

        public string Answer { get; set; }
    }
}
