using System;

namespace Core.Base
{
    //<summary>
    //This is a framework which takes the control properties for an UI based on the candidate's country
    //</summary>
    public class CountryBasedUIConfigFramework
    {
        private CountryDetail CountryDetail;
        static CountryBasedUIConfigFramework SingletonInstance;
        private CountryBasedUIConfigFramework() { }
        /// <summary>
        /// The instance is created lazily with no lock, so two threads calling this at the same
        /// moment may each construct one.
        /// </summary>
        public static CountryBasedUIConfigFramework Instance()
        {
            if(SingletonInstance == null)
            {
                SingletonInstance = new CountryBasedUIConfigFramework();
            }
            return SingletonInstance;
        }

        public void updateCountryDetailsInFramework(CountryDetail countryDetail)
        {
            this.CountryDetail = countryDetail;
        }
        
        public ScreenDetail GetConfigScreenDetails(object obj)
        {
            if(CountryDetail != null)
            {
                // Lookup uses the given screen name, or else the runtime type's short name, so a
                // screen matches only when ScreenName equals that name exactly, without namespace.
                string screenName = obj as string ?? obj.GetType().Name;
                Predicate<ScreenDetail> predicate = screenDetail => screenDetail.ScreenName == screenName;
                // Returns the first match, or null when none matches; throws if ScreenDetails is
                // null.
                return CountryDetail.ScreenDetails.Find(predicate);
            }
            return null;
        }
    }
}
