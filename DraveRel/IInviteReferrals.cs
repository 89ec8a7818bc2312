/*
 * Declares a referral launch and install and registration tracking, all returning void.
 */
namespace DraveRel
{
    public interface IInviteReferrals
    {

        void ReferAFriendLaunch(string emailId, string languageCode);
        void TrackingInstall();
        void TrackingRegister(string emailID, string mobileNumber, string name);

    }
}
