/*
 * Holds the user-profile screen settings, grouped by type of user.
 */
namespace Core.Base
{
    //APPSCREENCONFIG->TypeOfUser
    public class AppScreenConfigRootObject
    {
        public UserProfileDetailsUIConfig UserProfileDetailsUIConfig { get; set; }
    }
}
