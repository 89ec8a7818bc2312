/*
 * A candidate's availability as a list of entries; each entry pairs an integer day with a list of
 * integer shift values.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;

    public class Availability
    {
        public int candidateID
        {
            get;
            set;
        }
        public List<AvailabilityDetails> listOfShifts
        {
            get;
            set;
        }
    }

    public class AvailabilityDetails
    {
        public int day { get; set; }

        public List<int> shifts { get; set; }
    }
}
