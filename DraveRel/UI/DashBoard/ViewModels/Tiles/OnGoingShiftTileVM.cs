/*
 * Presents a shift in progress on the dashboard, combining a MyShiftDetails record with the
 * candidate's first name from the profile service. The constructor stores the shift, then sets the
 * greeting name and title once. The checkout text and the countdown are derived from the shift
 * each time they are read.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.Utilities;
using System;
using System.Text;
using System.Windows.Input;
using Core.Base;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    public class OnGoingShiftTileVM : BaseViewModel
    {
        public int? TimeSheetId
        {
            get { return _currentShift?.TimesheetId; }
        }

        private MyShiftDetails _currentShift;
        private string _candidateFirstName;
        private string _shiftTileString;
        /// <summary>
        /// A 12-character name is still shown; from 13 characters on, the name is blanked and the
        /// exclamation title is used instead.
        /// </summary>
        private int _maxNameLength = 12;

        public OnGoingShiftTileVM(MyShiftDetails currentShift)
        {
            CurrentShift = currentShift;
            SetNameAndTile();
        }

        private void SetNameAndTile()
        {
            // If the lookup throws, the error is logged and the name becomes empty, which passes
            // the length test and gives the standard title.
            CandidateProfileDetails profileDetails = null;
            try
            {
                profileDetails = ProfileService.Instance().ProfileDetails;
            }
            catch (Exception ex)
            {
                Logger.Log("OnGoingShift tile - SetNameAndTile", ex);
            }

            var candidateName = profileDetails?.FirstName ?? string.Empty;

            CandidateFirstName = candidateName.Length <= _maxNameLength ? candidateName : string.Empty;

            ShiftTileString = candidateName.Length <= _maxNameLength ? Localize.GetString("res_cand_activedashboard_onGoingShiftTitle") : Localize.GetString("res_cand_activedashboard_onGoingShiftTitleExclamation");
        }

        /// <summary>
        /// Returns zero when there is no shift and goes negative after planned checkout; for
        /// example, checkout at 17:00 read at 16:15 gives 45 minutes.
        /// </summary>
        public TimeSpan GetTimespanUntilCheckout()
        {
            if (CurrentShift == null)
            {
                return new TimeSpan();
            }

            return CurrentShift.PlannedCheckOutTime - DateTime.Now;
        }

        /// <summary>
        /// Short time in the current culture, lowercased, so "5:00 PM" becomes "5:00 pm".
        /// </summary>
        public string ShiftCheckoutTime => _currentShift?.PlannedCheckOutTime.ToShortTimeString().ToLowerInvariant() ?? string.Empty;

        public ICommand CheckOutCommand { get; set; }

        public MyShiftDetails CurrentShift
        {
            get { return _currentShift; }
            set
            {
                _currentShift = value;
                OnPropertyChanged(nameof(CurrentShift));
                // The checkout text is derived from the shift, so its change is signalled here as
                // well.
                OnPropertyChanged(nameof(ShiftCheckoutTime));
            }
        }

        public string CandidateFirstName
        {
            get { return _candidateFirstName; }
            set
            {
                _candidateFirstName = value;
                OnPropertyChanged(nameof(CandidateFirstName));
            }
        }

        public string ShiftTileString
        {
            get { return _shiftTileString; }
            set { _shiftTileString = value;
                OnPropertyChanged(nameof(ShiftTileString));
            }
        }
    }
}
