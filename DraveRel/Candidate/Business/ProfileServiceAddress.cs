using System.Collections.Generic;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService
    {
        List<FormattedAddress> addressDetails = new List<FormattedAddress>();

        /// <summary>
        /// The address set last, as a list; empty until one is set.
        /// </summary>
        public List<FormattedAddress> GetAddressDetails()
        {
            return addressDetails;
        }

        public void SetAddressDetails(FormattedAddress address)
        {
            addressDetails = new List<FormattedAddress> { address };
        }
    }
}
