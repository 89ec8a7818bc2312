/*
 * Describes roles as plain data. A RoleDetail lists its RoleExperience entries, and each
 * RoleExperience lists its ApplicableDocument entries, so documents are reached by walking from
 * role to experience to document. None of these classes notifies on change. RoleDetail's
 * experience level and index start at -1, and its experience text starts at the picker-select
 * string from Localize.GetString, the same starting values the ApplicableRoles constructor uses.
 * PreferencesListItem stands apart and links to none of the others.
 */
using System.Collections.Generic;
using DraveRel;

public class RoleDetail
	{
        public int RoleId 
        { 
            get; set; 
        }	
        public string RoleName
        { 
            get; set; 
        }
        public string Description 
        { 
            get; set; 
        }
        public string ImageUrl 
        { 
            get; set; 
        }
        public string HighLightImageUrl
        { 
            get; set; 
        }
        /// <summary>
        /// Min and Max are stored as given. No check keeps Min at or below Max.
        /// </summary>
        public int MinAllowedExperienceLevel 
        { 
            get; set; 
        }
        public int MaxAllowedExperienceLevel 
        { 
            get; set; 
        }
        public int RoleCategoryId 
        { 
            get; set; 
        }
        public int RoleStatus 
        { 
            get; set; 
        }
        public string RoleDescription 
        { 
            get; set; 
        }
        /// <summary>
        /// Left null until set, because nothing creates an empty list. Readers must check for null
        /// before iterating.
        /// </summary>
        public List<RoleExperience> RoleExperience
        { 
            get; set; 
        }
        public int RoleExperienceLevel
        { 
            get; set; 
        } = -1;
        public string RoleExperienceText
        { 
            // The initializer runs for each new instance, so building any RoleDetail calls
            // Localize.GetString once.
            get; set; 
        } = Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect");
        public int RoleExperienceIndex
        { 
            get; set; 
        } = -1;
    }

    public class RoleExperience
    {
        public int RoleCategoryId 
        { 
            get; set; 
        }
        public int RoleId
        { 
            get; set; 
        }
        public int ExperienceLevelId 
        { 
            get; set; 
        }
        public string Description 
        { 
            get; set; 
        }
        public int MinWage 
        { 
            get; set; 
        }
        public int DefaultWage 
        { 
            get; set; 
        }
        public string Name 
        { 
            get; set; 
        }
        public int SelectedExperience
        { 
            get; set; 
        }
        /// <summary>
        /// Also null until assigned. No list is created by default.
        /// </summary>
        public List<ApplicableDocument> ApplicableDocuments
        { 
            get; set; 
        }
    }

    public class ApplicableDocument
    {
        public int RoleId
        { 
            get; set; 
        }
        public int DocumentType 
        { 
            get; set; 
        }
        public int ExperianceLevel 
        { 
            get; set; 
        }
        public bool RequiredForRegistration 
        { 
            get; set; 
        }
        public bool RequiredForJobApplication 
        { 
            get; set; 
        }
    }

    /// <summary>
    /// A plain settings record. AutomationIdKey and IsProtected have no defaults beyond 0 and
    /// false.
    /// </summary>
    public class PreferencesListItem
    {
        public int AutomationIdKey { get; set; }
        public int sequenceNo { get; set; }
        public string description { get; set; }
        public bool isEnabled { get; set; }
        public string executerUrl { get; set; }
        public string executorId { get; set; }
        public bool IsProtected { get; set; }
    }
