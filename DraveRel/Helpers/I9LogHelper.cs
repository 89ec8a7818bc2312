using System.Collections.Generic;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;

namespace DraveRel.Helpers
{
    /// <summary>
    /// The properties attached to a tracked I-9 submission error: which documents were chosen,
    /// never their numbers.
    /// </summary>
    public static class I9LogHelper
    {
        public static IDictionary<string, string> GetSection2SubmissionDetails(II9Section2ViewModel section2)
        {
            return new Dictionary<string, string>
            {
                { nameof(section2.AttestedCitizenship), section2.AttestedCitizenship.ToString() },
                { nameof(section2.ProvidedDocsType), section2.ProvidedDocsType.ToString() },
                { nameof(section2.ListADocType), section2.ListADocType.ToString() },
                { nameof(section2.ListBDocType), section2.ListBDocType.ToString() },
                { nameof(section2.ListCDocType), section2.ListCDocType.ToString() }
            };
        }
    }
}
