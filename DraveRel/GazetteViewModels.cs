/*
 * Holds view-model and data classes for settings rows, slide-out menu items, compliance entries,
 * date separators and role selection. Most classes derive from BaseViewModel, and those with
 * explicit backing fields call OnPropertyChanged with the property's name from their setters.
 * Auto-properties, such as all of SettingsList and parts of SlideOutTemplateItem, send no notice
 * when changed. The compare-first setters check the new value against the stored one, so assigning
 * an equal value leaves state untouched and sends nothing. ApplicableRoles carries most values
 * twice, a plain one and an Odd one, stored and notified independently. No class here calls into
 * another.
 */
using Core.Base;
using System;
using DraveRel;
using Xamarin.Forms;

    /// <summary>
    /// Plain auto-properties only. Although it derives from BaseViewModel, changing any of these
    /// sends no property-change notice.
    /// </summary>
    public class SettingsList : BaseViewModel
    {
        public int sequenceNo { get; set; }
        public string description { get; set; }
        public bool isEnabled { get; set; }
        /// <summary>
        /// Defaults to true, so a new row has this flag set unless whoever creates it clears it.
        /// </summary>
        public bool hasNextIcon { get; set; } = true;
        public string nextText { get; set; }
    }

    /// <summary>
    /// Mixes plain and notifying properties. Only IsBadgeVisible and BadgeCount call
    /// OnPropertyChanged, so changing Title, IconSource, TargetType, pageType or Scale after
    /// creation sends no notice.
    /// </summary>
    public class SlideOutTemplateItem : BaseViewModel
    {
        public string Title { get; set; }
        /// <summary>
        /// Private auto-property used as the backing store for IconSource. The public wrapper adds
        /// nothing beyond a get and a set.
        /// </summary>
        string _iconSource { get; set; }
        public Type TargetType { get; set; }
        public ItemPageType pageType { get; set; }

        public string IconSource
        {
            set
            {
                _iconSource = value;
            }
            get
            {
                return _iconSource;
            }
        }

        /// <summary>
        /// Private auto-property that backs IsBadgeVisible.
        /// </summary>
        bool isBadgeVisible { get; set; }
        public bool IsBadgeVisible
        {
            get { return isBadgeVisible; }
            // Notifies on every assignment, even when the value is unchanged, unlike the
            // compare-first setters further down.
            set
            {
                isBadgeVisible = value;
                OnPropertyChanged("IsBadgeVisible");
            }
        }

        string badgeCount;
        /// <summary>
        /// Held as a string, so assigned text is passed through as it is. Like IsBadgeVisible, it
        /// notifies on every set.
        /// </summary>
        public string BadgeCount
        {
            get { return badgeCount; }

            set
            {
                badgeCount = value;
                OnPropertyChanged("BadgeCount");
            }
        }

        /// <summary>
        /// Starts at 1 rather than the double default of 0.
        /// </summary>
        public double Scale { get; set; } = 1;
    }

    /// <summary>
    /// Does not derive from BaseViewModel and has no notifying setters; it is a bare name and
    /// description pair.
    /// </summary>
    public class ComplianceRequirement
    {
        public string ComplianceName { get; set; }
        public string ComplianceDescription { get; set; }
    }

    /// <summary>
    /// Wraps a single string. The != check uses string value equality, so assigning an equal string
    /// built elsewhere sends no notice.
    /// </summary>
    public class DateSeparationDetail : BaseViewModel
    {
        string dateSeparation;
        public string DateSeparation
        {
            set
            {
                if (dateSeparation !=value)
                {
                    this.dateSeparation = value;
                    OnPropertyChanged("DateSeparation");
                }
            }

            get { return this.dateSeparation; }
        }

    }

    /// <summary>
    /// Id and name pair with compare-first setters. The int starts at 0 and the string at null
    /// until set.
    /// </summary>
    public class AddCategoryRoleList : BaseViewModel
    {
        int categoryId;
        public int CategoryId
        {
            set
            {
                if (categoryId !=value)
                {
                    this.categoryId = value;
                    // The literal passed here must match the property name. Renaming one without
                    // the other leaves the notice pointing at a name no property has.
                    OnPropertyChanged("CategoryId");
                }
            }

            get { return this.categoryId; }
        }

        string categoryName;
        public string CategoryName
        {
            set
            {
                if (categoryName != value)
                {
                    this.categoryName = value;
                    OnPropertyChanged("CategoryName");
                }
            }

            get { return this.categoryName; }
        }
    }
    /// <summary>
    /// Every property follows the same pattern: store only when the value differs, then call
    /// OnPropertyChanged with the property's name. All ints start at 0 and all strings at null,
    /// because no constructor or initializer sets them.
    /// </summary>
    public class AddedRoles : BaseViewModel
    {
        int roleID;
        public int RoleID
        {
            set
            {
                if (roleID!= value)
                {
                    this.roleID = value;
                    OnPropertyChanged("RoleID");
                }
            }

            get { return this.roleID; }
        }

        string roleName;
        public string RoleName
        {
            set
            {
                if (roleName != value)
                {
                    this.roleName = value;
                    OnPropertyChanged("RoleName");
                }
            }

            get { return this.roleName; }
        }

        string imageUrl;
        public string ImageUrl
        {
            set
            {
                if (imageUrl != value)
                {
                    this.imageUrl = value;
                    OnPropertyChanged("ImageUrl");
                }
            }

            get { return this.imageUrl; }
        }

        string expLevel;
        public string ExpLevel
        {
            set
            {
                if (expLevel != value)
                {
                    this.expLevel = value;
                    OnPropertyChanged("ExpLevel");
                }
            }

            get { return this.expLevel; }
        }

        int rowIndex;
        public int RowIndex
        {
            set
            {
                if (rowIndex !=value)
                {
                    this.rowIndex = value;
                    OnPropertyChanged("RowIndex");
                }
            }

            get { return this.rowIndex; }
        }

        int categryId;
        /// <summary>
        /// CategryId is a separate property from RoleCategory. The two are stored and notified
        /// independently, and neither is derived from the other.
        /// </summary>
        public int CategryId
        {
            set
            {
                if (categryId !=value)
                {
                    this.categryId = value;
                    OnPropertyChanged("CategryId");
                }
            }

            get { return this.categryId; }
        }

        int experienceLevelId;
        public int ExperienceLevelId
        {
            set
            {
                if (experienceLevelId !=value)
                {
                    this.experienceLevelId = value;
                    OnPropertyChanged("ExperienceLevelId");
                }
            }

            get { return this.experienceLevelId; }
        }

        int roleStatus;
        public int RoleStatus
        {
            set
            {
                if (roleStatus != value)
                {
                    this.roleStatus = value;
                    OnPropertyChanged("RoleStatus");
                }
            }

            get { return this.roleStatus; }
        }

        int roleCategory;
        public int RoleCategory
        {
            set
            {
                if (roleCategory != value)
                {
                    this.roleCategory = value;
                    OnPropertyChanged("RoleCategory");
                }
            }

            get { return this.roleCategory; }
        }
    }

    /// <summary>
    /// Holds most values twice, as a plain property and one suffixed Odd (RoleID and RoleIDOdd,
    /// RoleName and RoleNameOdd, and so on). Each member of a pair has its own field and its own
    /// notice, so setting one never touches the other. IsVisibility and IsVisibilityOdd are
    /// likewise separate flags.
    /// </summary>
    public class ApplicableRoles : BaseViewModel
    {
        /// <summary>
        /// Sets both experience levels and both experience indexes to -1 instead of int's default
        /// 0. Sets both experience texts to the string that Localize.GetString returns for the
        /// picker-select key. These assignments go through the setters, and -1 differs from the
        /// field default 0, so each numeric one raises a notice during construction.
        /// </summary>
        public ApplicableRoles()
        {
            RoleExperiencelevel = -1;
            RoleExperiencelevelOdd = -1;
            RoleExperienceIndex = -1;
            RoleExperienceIndexOdd = -1;
            RoleExperienceText = Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect");
            RoleExperienceTextOdd = Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect");
        }

        int roleID;
        public int RoleID
        {
            set
            {
                if (roleID != value)
                {
                    this.roleID = value;
                    OnPropertyChanged("RoleID");
                }
            }

            get { return this.roleID; }
        }

        string roleName;
        public string RoleName
        {
            set
            {
                if (roleName!= value)
                {
                    this.roleName = value;
                    OnPropertyChanged("RoleName");
                }
            }

            get { return this.roleName; }
        }

        string imageUrl;
        public string ImageUrl
        {
            set
            {
                if (imageUrl != value)
                {
                    this.imageUrl = value;
                    OnPropertyChanged("ImageUrl");
                }
            }

            get { return this.imageUrl; }
        }

        string highLightImageUrl;
        public string HighLightImageUrl
        {
            set
            {
                if (highLightImageUrl != value)
                {
                    this.highLightImageUrl = value;
                    OnPropertyChanged("HighLightImageUrl");
                }
            }

            get { return this.highLightImageUrl; }
        }

        string applicableRolesChk;
        public string ApplicableRolesChk
        {
            set
            {
                if (applicableRolesChk != value)
                {
                    this.applicableRolesChk = value;
                    OnPropertyChanged("ApplicableRolesChk");
                }
            }

            get { return this.applicableRolesChk; }
        }

        /// <summary>
        /// ApplicableRolesCount, RoleCount and RoleCountOdd are three independent counts. None is
        /// computed from the others or from any list.
        /// </summary>
        int applicableRolesCount;
        public int ApplicableRolesCount
        {
            set
            {
                if (applicableRolesCount != value)
                {
                    this.applicableRolesCount = value;
                    OnPropertyChanged("ApplicableRolesCount");
                }
            }

            get { return this.applicableRolesCount; }
        }


        string groupHeader;
        public string GroupHeader
        {
            set
            {
                if (groupHeader!=value)
                {
                    this.groupHeader = value;
                    OnPropertyChanged("GroupHeader");
                }
            }

            get { return this.groupHeader; }
        }

        int roleCategoryId;
        public int RoleCategoryId
        {
            set
            {
                if (roleCategoryId!=value)
                {
                    this.roleCategoryId = value;
                    OnPropertyChanged("RoleCategoryId");
                }
            }

            get { return this.roleCategoryId; }
        }

        int roleCategoryIdOdd;
        public int RoleCategoryIdOdd
        {
            set
            {
                if (roleCategoryIdOdd != value)
                {
                    this.roleCategoryIdOdd = value;
                    OnPropertyChanged("RoleCategoryIdOdd");
                }
            }

            get { return this.roleCategoryIdOdd; }
        }
        string titleText;
        public string TitleText
        {
            set
            {
                if (titleText != value)
                {
                    this.titleText = value;
                    OnPropertyChanged("TitleText");
                }
            }

            get { return this.titleText; }
        }
        /// <summary>
        /// This field backs ImageSelectedStateImg, not the property right below it.
        /// ImageNormalState uses imageNormalState, which is declared after it, and field order
        /// within a class does not change which field a property reads.
        /// </summary>
        string imageSelectedStateImg;
        public string ImageNormalState
        {
            set
            {
                if (imageNormalState != value)
                {
                    this.imageNormalState = value;
                    OnPropertyChanged("ImageNormalState");
                }
            }

            get { return this.imageNormalState; }
        }
        /// <summary>
        /// Backing field for ImageNormalState above.
        /// </summary>
        string imageNormalState;
        public string ImageSelectedStateImg
        {
            set
            {
                if (imageSelectedStateImg != value)
                {
                    this.imageSelectedStateImg = value;
                    OnPropertyChanged("ImageSelectedStateImg");
                }
            }

            get { return this.imageSelectedStateImg; }
        }
        
        string titleTextOdd;
        public string TitleTextOdd
        {
            set
            {
                if (titleTextOdd != value)
                {
                    this.titleTextOdd = value;
                    OnPropertyChanged("TitleTextOdd");
                }
            }

            get { return this.titleTextOdd; }
        }

        int roleIDOdd;
        public int RoleIDOdd
        {
            set
            {
                if (roleIDOdd != value)
                {
                    this.roleIDOdd = value;
                    OnPropertyChanged("RoleIDOdd");
                }
            }

            get { return this.roleIDOdd; }
        }

        string roleNameOdd;
        public string RoleNameOdd
        {
            set
            {
                if (roleNameOdd != value)
                {
                    this.roleNameOdd = value;
                    OnPropertyChanged("RoleNameOdd");
                }
            }

            get { return this.roleNameOdd; }
        }

        int roleCount;
        public int RoleCount
        {
            set
            {
                if (roleCount != value)
                {
                    this.roleCount = value;
                    OnPropertyChanged("RoleCount");
                }
            }

            get { return this.roleCount; }
        }

        int roleCountOdd;
        public int RoleCountOdd
        {
            set
            {
                if (roleCountOdd != value)
                {
                    this.roleCountOdd = value;
                    OnPropertyChanged("RoleCountOdd");
                }
            }

            get { return this.roleCountOdd; }
        }

        /// <summary>
        /// RoleExpMaxCount and its Odd twin are stored as given. Nothing here checks them against
        /// the experience level or index.
        /// </summary>
        int roleExpMaxCount;
        public int RoleExpMaxCount
        {
            set
            {
                if (roleExpMaxCount!=value)
                {
                    this.roleExpMaxCount = value;
                    OnPropertyChanged("RoleExpMaxCount");
                }
            }

            get { return this.roleExpMaxCount; }
        }

        int roleExpMaxCountOdd;
        public int RoleExpMaxCountOdd
        {
            set
            {
                if (roleExpMaxCountOdd != value)
                {
                    this.roleExpMaxCountOdd = value;
                    OnPropertyChanged("RoleExpMaxCountOdd");
                }
            }

            get { return this.roleExpMaxCountOdd; }
        }

        string roleImageNormalStateOdd;
        public string RoleImageNormalStateOdd
        {
            set
            {
                if (roleImageNormalStateOdd!=value)
                {
                    this.roleImageNormalStateOdd = value;
                    OnPropertyChanged("RoleImageNormalStateOdd");
                }
            }

            get { return this.roleImageNormalStateOdd; }
        }

        /// <summary>
        /// The field's spelling differs from the property's, but this field backs
        /// RoleImageSelectedStateOdd, and the notice uses the property's name.
        /// </summary>
        string roleImageSelecetedStateOdd;
        public string RoleImageSelectedStateOdd
        {
            set
            {
                if (roleImageSelecetedStateOdd!=value)
                {
                    this.roleImageSelecetedStateOdd = value;
                    OnPropertyChanged("RoleImageSelectedStateOdd");
                }
            }

            get { return this.roleImageSelecetedStateOdd; }
        }

        /// <summary>
        /// Reads -1 until assigned, because the constructor sets it there rather than leaving it at
        /// 0.
        /// </summary>
        int roleExperiencelevel;
        public int RoleExperiencelevel
        {
            set
            {
                if (roleExperiencelevel!=value)
                {
                    this.roleExperiencelevel = value;
                    OnPropertyChanged("RoleExperiencelevel");
                }
            }

            get { return this.roleExperiencelevel; }
        }

        int roleExperiencelevelOdd;
        public int RoleExperiencelevelOdd
        {
            set
            {
                if (roleExperiencelevelOdd != value)
                {
                    this.roleExperiencelevelOdd = value;
                    OnPropertyChanged("RoleExperiencelevelOdd");
                }
            }

            get { return this.roleExperiencelevelOdd; }
        }

        string roleExperienceText;
        public string RoleExperienceText
        {
            set
            {
                if (roleExperienceText != value)
                {
                    this.roleExperienceText = value;
                    OnPropertyChanged("RoleExperienceText");
                }
            }

            get { return this.roleExperienceText; }
        }

        string roleExperienceTextOdd;
        public string RoleExperienceTextOdd
        {
            set
            {
                if (roleExperienceTextOdd != value)
                {
                    this.roleExperienceTextOdd = value;
                    OnPropertyChanged("RoleExperienceTextOdd");
                }
            }

            get { return this.roleExperienceTextOdd; }
        }

        /// <summary>
        /// Also -1 after construction. Level, index and text are held separately, so keeping the
        /// three consistent is up to whoever sets them.
        /// </summary>
        int roleExperienceIndex;
        public int RoleExperienceIndex
        {
            set
            {
                if (roleExperienceIndex != value)
                {
                    this.roleExperienceIndex = value;
                    OnPropertyChanged("RoleExperienceIndex");
                }
            }

            get { return this.roleExperienceIndex; }
        }

        int roleExperienceIndexOdd;
        public int RoleExperienceIndexOdd
        {
            set
            {
                if (roleExperienceIndexOdd != value)
                {
                    this.roleExperienceIndexOdd = value;
                    OnPropertyChanged("RoleExperienceIndexOdd");
                }
            }

            get { return this.roleExperienceIndexOdd; }
        }

        /// <summary>
        /// Both visibility flags start false, since the constructor leaves them at their default.
        /// </summary>
        bool isVisibilityOdd;

        public bool IsVisibilityOdd
        {
            set
            {
                if (isVisibilityOdd != value)
                {
                    this.isVisibilityOdd = value;
                    OnPropertyChanged("IsVisibilityOdd");
                }
            }

            get { return this.isVisibilityOdd; }
        }

        bool isVisibility;
        public bool IsVisibility
        {
            set
            {
                if (isVisibility!=value)
                {
                    this.isVisibility = value;
                    OnPropertyChanged("IsVisibility");
                }
            }

            get { return this.isVisibility; }
        }

    }
