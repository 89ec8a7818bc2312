using System;


namespace Core.Base
{
    public class UserProfileConfigFrameWork
    {
        private UserProfileDetails UserProfileDetails;
        static UserProfileConfigFrameWork SingletonInstance;
        public static UserProfileConfigFrameWork Instance()
        {
            if (SingletonInstance == null)
            {
                SingletonInstance = new UserProfileConfigFrameWork();
            }
            return SingletonInstance;
        }

        /// <summary>
        /// The public constructor allows instances other than the shared one, which will not hold
        /// the details set through Instance.
        /// </summary>
        public UserProfileConfigFrameWork() { }

        public void UpdateCandidatePayrollTypeDetails(UserProfileDetails candidatePayrollTypeDetails)
        {
            this.UserProfileDetails = candidatePayrollTypeDetails;
        }
      
        /// <summary>
        /// Returns the screen whose name equals obj when it is a name, else the short class name of
        /// obj, or null when no details are set or nothing matches.
        /// </summary>
        public ScreenDetail  GetConfigScreenDetails(object obj)
        {
            if (UserProfileDetails != null)
            {
                string screenName = obj as string ?? obj.GetType().Name;
                Predicate<ScreenDetail> predicate = screenDetail => screenDetail.ScreenName == screenName;
                return UserProfileDetails.ScreenDetails.Find(predicate);
            }
            return null;
        }
    }

}
