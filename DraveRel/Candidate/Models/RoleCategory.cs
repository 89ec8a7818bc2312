/*
 * Describes role categories and the roles, experience levels, wages and documents attached to
 * them. A RoleCategory lists CandidateRoles. Each role carries wage rows as
 * MinimumWageDetailsResponse, allowed experience bounds, and RoleExperience entries. Each
 * RoleExperience holds WageDetail rows and ApplicableDocumentResponse entries stating whether a
 * document is required for registration or job application. TaxForm is a standalone record of a
 * payroll form with version, filing year, type, status, state code and link.
 */
namespace DraveRel.Candidate.Models
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Used in CandidateProfileDetails.roleCategory; an integer category id and name with its list
    /// of roles.
    /// </summary>
    public class RoleCategory
    {
        public int roleCategory
        {
            get;
            set;
        }
        public string categoryName
        {
            get;
            set;
        }

        public List<CandidateRoles> roleDetails
        {
            get;
            set;
        }
    }

    public class TaxForm
    {
        public string formName
        {
            get;
            set;
        }

        public string formId
        {
            get;
            set;
        }

        public int version
        {
            get;
            set;
        }

        /// <summary>
        /// DateTimeOffset keeps the UTC offset with the time, while filingYear is kept as text
        /// rather than a number.
        /// </summary>
        public DateTimeOffset createdDate
        {
            get;
            set;
        }

        public string filingYear
        {
            get;
            set;
        }

        public PayrollType type
        {
            get;
            set;
        }

        public string level
        {
            get;
            set;
        }

        public PayrollStatus status
        {
            get;
            set;
        }

        public string name
        {
            get;
            set;
        }

        public string stateCode
        {
            get;
            set;
        }

        public string localizedName
        {
            get;
            set;
        }

        public string formLink
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds wage data in two places: wageDetails, and WageDetails on each roleExperience entry.
    /// The two lists are separate and not kept in sync.
    /// </summary>
    public class CandidateRoles
    {
        public int RoleID
        {
            get;
            set;
        }

        public string RoleName
        {
            get;
            set;
        }

        public string ImageUrl
        {
            get;
            set;
        }

        public string HighLightImageUrl
        {
            get;
            set;
        }


        public int RoleStatus
        {
            get;
            set;
        }

        /// <summary>
        /// A string here, while RoleCategory.roleCategory is an int; nothing converts between them.
        /// </summary>
        public string RoleCategory
        {
            get;
            set;
        }

        public List<MinimumWageDetailsResponse> wageDetails
        {
            get;
            set;
        }

        /// <summary>
        /// MinAllowedExperienceLevel and MaxAllowedExperienceLevel are plain values. Nothing here
        /// enforces that min is not above max, or that ExperienceLevelId lies between them.
        /// </summary>
        public int MinAllowedExperienceLevel
        {
            get;
            set;
        }

        public int MaxAllowedExperienceLevel
        {
            get;
            set;
        }

        public List<RoleExperience> roleExperience
        {
            get;
            set;
        }

        public int ExperienceLevelId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same shape as WageDetail but with PascalCase names. MinWage and DefaultWage are doubles, and
    /// no ordering between them is enforced.
    /// </summary>
    public class MinimumWageDetailsResponse
    {
        public int ExperienceLevel
        {
            get;
            set;
        }
        public double MinWage
        {
            get;
            set;
        }

        public double DefaultWage
        {
            get;
            set;
        }
    }

    public class ApplicableDocumentResponse
    {
        public int RoleId
        {
            get;
            set;
        }
        public byte DocumentType
        {
            get;
            set;
        }
        public int ExperianceLevel
        {
            get;
            set;
        }

        /// <summary>
        /// The two Required flags are independent, so a document can be required for registration,
        /// for job application, both or neither.
        /// </summary>
        public bool RequiredForRegistration
        {
            get;
            set;
        }
        public bool RequiredForJobApplication
		{
            get;
            set;
		}
    }

    public class RoleExperience
    {
        public int experienceLevelId
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
        public string description
        {
            get;
            set;
        }
        public List<WageDetail> WageDetails
        {
            get;
            set;
        }
        public List<ApplicableDocumentResponse> ApplicableDocuments
        {
            get;
            set;
        }

        public int SelectedExperience
        {
            get;
            set;
        }
    }

    public class WageDetail
    {
        public int experienceLevel
        {
            get;
            set;
        }
        public double minWage
        {
            get;
            set;
        }
        public double defaultWage
        {
            get;
            set;
        }
    }
}
