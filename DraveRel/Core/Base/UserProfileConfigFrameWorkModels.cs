/*
 * Models user-type screen settings: each user type lists screens by name, and each screen has
 * controls described by field name, type and value.
 */
using System;
using System.Collections.Generic;

namespace Core.Base
{
    public class UserProfileDetailsUIConfig
    {
        public List<UserProfileDetails> UserProfileDetails { get; set; }
    }


    public class UserProfileDetails
    {
        public string CandidateUserType { get; set; }
        public List<ScreenDetail> ScreenDetails { get; set; }
    }
    public class ScreenDetail
    {
        /// <summary>
        /// Matched exactly against a screen name or short class name.
        /// </summary>
        public string ScreenName { get; set; }
        public List<Control> Controls { get; set; }
    }

    public class Control
    {
        public string FieldName { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
