/*
 * Keeps one static table of US postal codes and state names, and hands out that same table to
 * every caller.
 */
using System.Collections.Generic;

namespace DraveRel
{
    /// <summary>
    /// The US states by postal code, in picker order. The last entry, "NA", is where an address
    /// whose state is not in the list falls back to.
    /// </summary>
    public static class StateList
    {
        /// <summary>
        /// Built once, when the class is first used. The initializer adds the pairs in the order
        /// written, and that order is the picker order, so a new state belongs above "NA" to keep
        /// the fallback last. Each code should appear only once as a key. A look-up by code, such
        /// as "TX", gives the name, here "Texas".
        /// </summary>
        static readonly OrderedDictionary<string, string> states = new OrderedDictionary<string, string>
        {
            { "AL", "Alabama" },
            { "AK", "Alaska" },
            { "AZ", "Arizona" },
            { "AR", "Arkansas" },
            { "CA", "California" },
            { "CO", "Colorado" },
            { "CT", "Connecticut" },
            { "DE", "Delaware" },
            { "DC", "District of Columbia" },
            { "FL", "Florida" },
            { "GA", "Georgia" },
            { "HI", "Hawaii" },
            { "ID", "Idaho" },
            { "IL", "Illinois" },
            { "IN", "Indiana" },
            { "IA", "Iowa" },
            { "KS", "Kansas" },
            { "KY", "Kentucky" },
            { "LA", "Louisiana" },
            { "ME", "Maine" },
            { "MD", "Maryland" },
            { "MA", "Massachusetts" },
            { "MI", "Michigan" },
            { "MN", "Minnesota" },
            { "MS", "Mississippi" },
            { "MO", "Missouri" },
            { "MT", "Montana" },
            { "NE", "Nebraska" },
            { "NV", "Nevada" },
            { "NH", "New Hampshire" },
            { "NJ", "New Jersey" },
            { "NM", "New Mexico" },
            { "NY", "New York" },
            { "NC", "North Carolina" },
            { "ND", "North Dakota" },
            { "OH", "Ohio" },
            { "OK", "Oklahoma" },
            { "OR", "Oregon" },
            { "PA", "Pennsylvania" },
            { "RI", "Rhode Island" },
            { "SC", "South Carolina" },
            { "SD", "South Dakota" },
            { "TN", "Tennessee" },
            { "TX", "Texas" },
            { "UT", "Utah" },
            { "VT", "Vermont" },
            { "VA", "Virginia" },
            { "WA", "Washington" },
            { "WV", "West Virginia" },
            { "WI", "Wisconsin" },
            { "WY", "Wyoming" },
            { "NA", "NA" },
        };

        /// <summary>
        /// Returns the shared instance itself, not a copy, so an entry any caller adds or removes
        /// is seen by every later caller.
        /// </summary>
        public static OrderedDictionary<string, string> GetStateList()
        {
            return states;
        }
    }
}
