/*
 * Names four verification badge levels, each with a readable label stored in a Description
 * attribute from System.ComponentModel.
 */
using System.ComponentModel;

namespace DraveRel.Utilities
{
    public enum BadgeType
    {
        [Description("Solrevel Personal Verified")]
        SolrevelVerified = 1,
        [Description("Beltaro Verified")]
        BeltaroVerified = 2 ,
        [Description("Beltaro Verified Experienced")]
        BeltaroExperienced = 3,
        [Description("Beltaro Verified Certified")]
        BeltaroCertified = 4
    }
}
