/*
 * Loads the shift-cancellation reasons into ReasonCodes as soon as the view model is built, and
 * SelectReason keeps at most one row selected. The shift is then cancelled through the timesheet
 * service with that reason. Every selection, and every property change on a row, reruns the one
 * check that sets IsSendButtonEnabled, so the send button follows both the picked row and any text
 * typed into the "Other" row. OnCancellationComplete is raised only after the service reports
 * success; a false result or an exception raises nothing, and exceptions are logged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Models;
using DraveRel.ServiceModels;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the popup that asks why the candidate cannot make a shift and cancels it
    /// with the chosen reason.
    /// </summary>
    public class CancellationPopupVM : BaseViewModel
    {
        /// <summary>
        /// The reason code whose row takes a free text.
        /// </summary>
        public const string OtherReasonCode = "Other";

        /// <summary>
        /// May be null; CancelShift then returns without calling the service.
        /// </summary>
        private readonly MyShiftDetails _shift;
        private bool _isLoading;
        private bool _isSendButtonEnabled;

        public event EventHandler OnCancellationComplete;

        public ObservableCollection<CancellationReasonItem> ReasonCodes { get; } = new ObservableCollection<CancellationReasonItem>();

        public ICommand ReasonCodeSelectedCommand { get; }
        public ICommand CancelShiftCommand { get; }

        public bool IsLoading { get => _isLoading; set => SetObservableProperty(ref _isLoading, value); }
        public bool IsSendButtonEnabled { get => _isSendButtonEnabled; set => SetObservableProperty(ref _isSendButtonEnabled, value); }

        public CancellationPopupVM(MyShiftDetails shift)
        {
            _shift = shift;
            ReasonCodeSelectedCommand = new Command<CancellationReasonItem>(SelectReason);
            CancelShiftCommand = new Command(async () => await CancelShift());
            // LoadReasons is async void, so the constructor returns before the reasons arrive, and
            // rows appear in ReasonCodes when the awaited call completes; its own try/catch logs
            // any failure.
            LoadReasons();
        }

        private async void LoadReasons()
        {
            try
            {
                IsLoading = true;
                var reasons = await ProfileService.Instance().GetCandidateShiftCancelReasons();
                // A null result adds no rows, so nothing can be selected and the send button stays
                // disabled.
                foreach (var reason in reasons ?? new System.Collections.Generic.List<WithdrawReason>())
                {
                    var item = new CancellationReasonItem { code = reason.code, description = reason.description };
                    // Any change on the row, to its selection or to its typed text, checks again
                    // whether sending is allowed.
                    item.PropertyChanged += (s, e) => UpdateSendButton();
                    ReasonCodes.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CancellationPopup - reasons", ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void SelectReason(CancellationReasonItem selected)
        {
            foreach (var item in ReasonCodes)
            {
                // Rows are compared by reference, so every row but the chosen one is cleared; a
                // null argument clears all rows.
                item.IsSelected = item == selected;
            }
            UpdateSendButton();
        }

        /// <summary>
        /// A reason must be picked; the "Other" reason also needs its text.
        /// </summary>
        private void UpdateSendButton()
        {
            var selected = ReasonCodes.FirstOrDefault(r => r.IsSelected);
            // Example: the "Other" row selected with ReasonText "   " gives false, the same row
            // with "Car broke down" gives true, and any other selected code gives true whatever
            // its text.
            IsSendButtonEnabled = selected != null && (selected.code != OtherReasonCode || !string.IsNullOrWhiteSpace(selected.ReasonText));
        }

        private async Task CancelShift()
        {
            var selected = ReasonCodes.FirstOrDefault(r => r.IsSelected);
            // The selection is read again here rather than taken from the button state, so a call
            // with nothing picked is ignored.
            if (_shift == null || selected == null)
            {
                return;
            }

            try
            {
                IsLoading = true;
                // The "Other" row sends the candidate's typed text, and any other row sends its
                // own description as the text; the confirmation status value is passed through as
                // written.
                var request = new ShiftConfirmRequest
                {
                    jobOrderId = _shift.JobOrderId,
                    staffRequestId = _shift.StaffRequestId,
                    timesheetId = _shift.TimesheetId,
                    confirmationStatus = 2,
                    reasonCode = selected.code,
                    reasonText = selected.code == OtherReasonCode ? selected.ReasonText : selected.description
                };

                // Only a true result raises OnCancellationComplete; a false result raises nothing.
                if (await TimeSheetService.Instance().ShiftConfirm(request, DateTime.Now))
                {
                    OnCancellationComplete?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CancellationPopup - CancelShift", ex);
            }
            finally
            {
                // Runs after success, a false result or an exception alike, so the loading state
                // is always cleared.
                IsLoading = false;
            }
        }
    }

    /// <summary>
    /// One row of the cancellation popup: a reason from the master data and its selection.
    /// </summary>
    public class CancellationReasonItem : BaseViewModel
    {
        private bool _isSelected;
        private string _reasonText;

        /// <summary>
        /// Filled from the WithdrawReason field of the same name in LoadReasons, and compared
        /// against OtherReasonCode.
        /// </summary>
        public string code { get; set; }
        public string description { get; set; }

        public bool IsSelected { get => _isSelected; set => SetObservableProperty(ref _isSelected, value); }
        public string ReasonText { get => _reasonText; set => SetObservableProperty(ref _reasonText, value); }
    }
}
