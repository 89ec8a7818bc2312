using System;
using System.Collections.Generic;
using DraveRel.Utilities;

namespace DraveRel.Models
{
    /// <summary>
    /// The type fields are raw ints, so any value deserializes. AuthorizedToWorkUntil is
    /// non-nullable and reads DateTime.MinValue when absent.
    /// </summary>
    public class I9CitizenshipAttestationDetailsBO
    {
        /// <summary>
        /// Gets or sets the type of the citizenship.
        /// </summary>
        /// <value>The type of the citizenship.</value>
        public int CitizenshipType { get; set; }

        /// <summary>
        /// Gets or sets the type of the alien document.
        /// </summary>
        /// <value>The type of the alien document.</value>
        public int AlienDocType { get; set; }

        /// <summary>
        /// Gets or sets the passport.
        /// </summary>
        /// <value>The passport.</value>
        public string Passport { get; set; }

        /// <summary>
        /// Gets or sets the admission number.
        /// </summary>
        /// <value>The admission number.</value>
        public string AdmissionNumber { get; set; }

        /// <summary>
        /// Gets or sets the country of issuance.
        /// </summary>
        /// <value>The country of issuance.</value>
        public string CountryOfIssuance { get; set; }

        /// <summary>
        /// Gets or sets the country of issuance identifier.
        /// </summary>
        /// <value>The country of issuance identifier.</value>
        public int CountryOfIssuanceId { get; set; }

        /// <summary>
        /// Gets or sets the authorized to work until.
        /// </summary>
        /// <value>The authorized to work until.</value>
        public DateTime AuthorizedToWorkUntil { get; set; }

        /// <summary>
        /// Gets or sets the alien number.
        /// </summary>
        /// <value>The alien number.</value>
        public string AlienNumber { get; set; }

        /// <summary>
        /// Gets or sets the LPR alien number.
        /// </summary>
        /// <value>The LPR alien number.</value>
        public string LprAlienNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the LPR resident.
        /// </summary>
        /// <value>The type of the LPR resident.</value>
        public int LprResidentType { get; set; }

        /// <summary>
        /// Gets or sets the type of the alien resident.
        /// </summary>
        /// <value>The type of the alien resident.</value>
        public int AlienResidentType { get; set; }

        /// <summary>
        /// Gets or sets the user attributes.
        /// </summary>
        /// <value>The user attributes.</value>
        public List<UserConsentAttributeBO> UserConsentAttributes { get; set; }
    }
}
