/*
 * Supplies a first and last name, an email id and a formatted address. The constructor does
 * nothing, so every property starts null.
 */
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
namespace DraveRel.ServiceModels
{
    public class MasterContractGenerateRequest
    {

        public MasterContractGenerateRequest()
        {
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public string EmailID
        {
            get;
            set;
        }

        public FormattedAddress FormattedAddress { get; set; }
    }
}
