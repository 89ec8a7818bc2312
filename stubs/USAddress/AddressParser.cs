// Stand-in for USAddress (AddressParser, AddressParseResult): reads the city, state and ZIP code at the end of a one-line US address ("..., City, ST 12345"); the street part is not parsed.
using System.Text.RegularExpressions;

namespace USAddress
{
    public class AddressParseResult
    {
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }

    public class AddressParser
    {
        const string States = "AL AK AZ AR CA CO CT DE DC FL GA HI ID IL IN IA KS KY LA ME MD MA MI MN MS MO MT NE NV NH NJ NM NY NC ND OH OK OR PA RI SC SD TN TX UT VT VA WA WV WI WY AS GU MP PR VI";

        static readonly Regex Tail = new Regex(@"(?:^|,)\s*(?<city>[^,]*?)\s*,\s*(?<state>[A-Za-z]{2})\.?(?:\s+(?<zip>\d{5}(?:-\d{4})?))?\s*$");

        /// <summary>The parsed parts, or null when the address does not end in a US state code (with an optional ZIP).</summary>
        public AddressParseResult ParseAddress(string input)
        {
            var match = Tail.Match(input ?? "");
            if (!match.Success)
                return null;
            var state = match.Groups["state"].Value.ToUpperInvariant();
            if (!(" " + States + " ").Contains(" " + state + " "))
                return null;
            return new AddressParseResult { City = match.Groups["city"].Value, State = state, Zip = match.Groups["zip"].Value };
        }
    }
}
