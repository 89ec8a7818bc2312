/*
 * Collects the old, new and repeated passwords entered on screen and hands the first two to the
 * profile service's shared change-password object. ChangePassword only copies the values into that
 * object and awaits nothing; ReconfirmPassword is not passed on.
 */
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class ChangePasswordVM : BaseViewModel
    {
        private string oldPassword;
        private string newPassword;
        private string reconfirmPassword;

        public ChangePasswordVM()
        {
        
        }
        public async Task ChangePassword()
        {
            // Both values are written to the same service-held object, which persists between
            // calls.
            ProfileService.Instance().ChangePassword.OldPassword = OldPassword;
            ProfileService.Instance().ChangePassword.NewPassword = NewPassword;

        }
        /// <summary>
        /// Notifies bound views only when the value actually changes; the other two properties
        /// follow the same pattern.
        /// </summary>
        public string OldPassword
        {
            set
            {
                if (oldPassword != value)
                {
                    oldPassword = value;
                    OnPropertyChanged("OldPassword");
                }
            }
            get
            {
                return oldPassword;
            }
        }
        public string NewPassword
        {
            set
            {
                if (newPassword != value)
                {
                    newPassword = value;
                    OnPropertyChanged("NewPassword");
                }
            }
            get
            {
                return newPassword;
            }
        }

        public string ReconfirmPassword
        {
            set
            {
                if (reconfirmPassword != value)
                {
                    reconfirmPassword = value;
                    OnPropertyChanged("ReconfirmPassword");
                }
            }
            get
            {
                return reconfirmPassword;
            }
        }
    }
}
