/*
 * Loads the bank account details through the view model while a busy indicator shows, then handles
 * going back and setting the expiry picker's date. Failures while loading are logged, and only
 * errors other than a missing record are shown to the user.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using Core.Exceptions;
using DraveRel.Core;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class BankAccountDetails : BaseView
    {
        #region Old Code
        /// <summary>
        /// Turns the save and close buttons back on together.
        /// </summary>
        private void EnableCloseandSaveButtons()
        {
            cand_profile_bankAccountDetails_savebtn.IsEnabled = true;
            cand_profile_bankAccountDetails_closebtn.IsEnabled = true;
        }
        #endregion
        #region API methods

        /// <summary>
        /// get data from API
        /// </summary>
        public async Task GetDataFromServer()
        {
            try
            {
                ShowActivityIndicator();
                await vm.DisplayData();
                HideActivityIndicator();
            }
            catch (RecordNotFoundException ex)
            {
                // A missing record is only logged, and no alert is shown.
                Logger.Log("ActiveCandidateDashboardService", ex);
            }
            catch (Exception ex)
            {
                Logger.Log("ActiveCandidateDashboardService", ex);
                await HandleExceptionAlert(ex);
            }
            // Runs after either catch, so the indicator is hidden even when loading fails.
            HideActivityIndicator();
        }

        #endregion
        #region button clicks
        public async Task GoBack()
        {
            await NavigateBackToPreviousPage();
        }

        public void AssignDefaultDate()
        {
            cand_profile_bankAccountDetails_expirygridPicker.Focus();
            // SelectedDate must hold a value, since reading Value on an empty nullable throws
            // InvalidOperationException.
            cand_profile_bankAccountDetails_expirygridPicker.Date = vm.SelectedDate.Value;
        }
        #endregion

    }
}
