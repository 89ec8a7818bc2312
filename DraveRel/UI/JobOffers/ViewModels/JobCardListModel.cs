/*
 * View-model types for one job-offer list. JobCardListModel is a titled observable collection of
 * JobCardModel cards, shaped for grouped list binding, and JobMatchAction pairs an action string
 * with the card it targets. JobCardModel holds a card's data and display state: the backed
 * properties call OnPropertyChanged on assignment, while the plain auto-properties raise nothing
 * and so should be filled before the card is bound. The IsSubmitPassEnabled setter is the one
 * place where a property derives others: flipping it rewrites three colour properties used to
 * style the bottom-right button.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using DraveRel.Core.CustomControls;
using Core.Base;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using DraveRel.Candidate.Models;
using DraveRel.Utilities;
using DraveRel.ServiceModels;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// One group of cards; adding or removing cards is announced by ObservableCollection itself,
    /// but GroupTitle has no change notification, so renaming a group after binding leaves the
    /// bound header showing the old title.
    /// </summary>
    public class JobCardListModel : ObservableCollection<JobCardModel>
    {
        public string GroupTitle { get; set; }

        /// <summary>
        /// The name is stored as given; null or empty is accepted without a check.
        /// </summary>
        public JobCardListModel(string name)
        {
            GroupTitle = name;
        }
    }

    /// <summary>
    /// Pairs an action string with the card it applies to; both properties are plain
    /// auto-properties with no change notification.
    /// </summary>
    public class JobMatchAction
    {
        public string Action { get; set; }
        public JobCardModel Model { get; set; }
    }

    public class JobCardModel : BaseViewModel
    {
        private string _roleImage;
        private bool _isItemExpanded;
        private bool _isGuaranteed;
        private bool _isReserved;
        private bool _cardBottomButtonAreaVisible;
        private bool _expandedBookGigButtonVisible;
        private bool _passButtonVisibility;
        private bool _releaseMySpotButtonVisibility;
        private bool _isPassReasonVisible;
        private string _latitude;
        private string _longitude;
        private bool _isFlexibleShift;
        private string _selectedPartialShiftCountText;
        private string _moreShiftText;
        private bool _isShiftSecondCardVisible;
        private bool _isMoreShiftCardVisible;
        private string _topActionButtonText;
        private string _bottomLeftButtonText;
        private string _bottomRightButtonText;
        private bool _isShareJobVisible;
        private string _passJobReasonText;
        private bool _isReasonTextFieldVisible;
        private string _venueLocation;
        private bool _isReasonTextCountVisible;
        private bool _jobMatchCardHasBeenExpanded;
        private bool _isPopup;
        private string _bottomLeftButtonAction;
        private string _bottomRightButtonAction;
        private string _topActionButtonAction;
        private bool _hasPendingCerts;

        /// <summary>
        /// The auto-properties from here through DistanceToVenue do not call OnPropertyChanged, so
        /// a value changed after the view has read it will not refresh the binding.
        /// </summary>
        public bool IsMessageTile { get; set; }

        public Xamarin.Forms.Style RightButtonStyle { get; set; }

        public string EventName { get; set; }

        public string JobDescription { get; set; }

        public string JobOfferDeeplink { get; set; }

        public string RoleName { get; set; }

        public string RoleImageHint { get; set; }

        public string ClientName { get; set; }

        public string FirstShiftStartTime { get; set; }

        public string FirstShiftEndTime { get; set; }

        public double HourlyRate { get; set; }

        public int ShiftsCount { get; set; }

        public string DressCode { get; set; }

        public string VenueAddress { get; set; }


        public int JobOfferID { get; set; }

        public int JobOrderID { get; set; }

        public int GroupID { get; set; }

        public string Date { get; set; }

        /// <summary>
        /// JobStartTime and the string Date are independent; setting one does not update the other.
        /// </summary>
        public DateTime JobStartTime { get; set; }

        public double PopupHeight { get; set; }

        public double PopupWidth { get; set; }

        public float FlexibleShiftCornerRadius { get; set; }

        public float CustomisrShiftButtonCornerRadius { get; set; }

        /// <summary>
        /// Holds a reference to a SideActionBarCell alongside the data; nothing in this class sets
        /// or clears it.
        /// </summary>
        public SideActionBarCell ListItemCell { get; set; }

        public DateTimeOffset ViewedDate { get; set; }

        public bool IsComplainceMet { get; set; }

        public bool IsCertificationRequired { get; set; }

        public int ClientAssessmentStatus { get; set; }

        public decimal DistanceToVenue { get; set; }

        /// <summary>
        /// The string is turned into an ImageSource by Xamarin.Forms' implicit string conversion
        /// and serves as the initial location image until LocationImageSource is assigned.
        /// </summary>
        ImageSource _locationImageSource = "Map_blurred.png";
        /// <summary>
        /// These section-visibility flags start true, so every section shows until a caller hides
        /// it through the matching property.
        /// </summary>
        bool _isShiftVisible = true;
        bool _isDressCodeVisible = true;
        bool _isDescriptionVisible = true;
        bool _isLocationVisible = true;
        bool _bookGigVisible = true;

        /// <summary>
        /// Initialised empty so callers can add shifts without a null check; assigning a new list
        /// raises no change notification.
        /// </summary>
        public List<Shift> Shifts { get; set; } = new List<Shift>();

        public List<ServiceModels.CandidateJobOffersResponse.Tags> Tags { get; set; } = new List<ServiceModels.CandidateJobOffersResponse.Tags>();

        public List<ShiftModel> SelectedShifts { get; set; } = new List<ShiftModel>();

        /// <summary>
        /// Starts as an empty collection, so it is non-null unless a caller assigns null; replacing
        /// it through Appointments notifies bindings of the new collection.
        /// </summary>
        private CalendarEventCollection _appointments = new CalendarEventCollection(); 
        public CalendarEventCollection Appointments
        {
            get => _appointments;
            set
            {
                _appointments = value;
                OnPropertyChanged(nameof(Appointments));
            }
        }

        /// <summary>
        /// This setter, like most setters below, notifies on every assignment, including when the
        /// value is unchanged.
        /// </summary>
        public bool IsGuaranteed
        {
            get => _isGuaranteed;
            set
            {
                _isGuaranteed = value;
                OnPropertyChanged(nameof(IsGuaranteed));
            }
        }

        public bool IsReserved
        {
            get => _isReserved;
            set
            {
                _isReserved = value;
                OnPropertyChanged(nameof(IsReserved));
            }
        }

        public bool ShowMandatoryText { get; set; }

        public bool CardBottonButtonAreaVisible
        {
            get => _cardBottomButtonAreaVisible;
            set
            {
                _cardBottomButtonAreaVisible = value;
                OnPropertyChanged(nameof(CardBottonButtonAreaVisible));
            }
        }

        public bool ExpandedBookGigButtonVisible
        {
            get => _expandedBookGigButtonVisible;
            set
            {
                _expandedBookGigButtonVisible = value;
                OnPropertyChanged(nameof(ExpandedBookGigButtonVisible));
            }
        }

        public bool PassButtonVisibility
        {
            get => _passButtonVisibility;
            set
            {
                _passButtonVisibility = value;
                OnPropertyChanged(nameof(PassButtonVisibility));
            }
        }

        /// <summary>
        /// Defaults to true, which matches the initial colour fields (White text, PrimaryGreen
        /// upper, ButtomGradientBottonGreen lower), so the button starts in its enabled look
        /// without the setter ever running.
        /// </summary>
        bool _isSubmitPassEnabled = true;

        /// <summary>
        /// Setting false makes the text DarkTextGrayTransparent and both gradient colours the
        /// "zircon" resource; setting true restores the three enabled colours.
        /// </summary>
        public bool IsSubmitPassEnabled
        {
            get => _isSubmitPassEnabled;
            set
            {
                // The guard makes a repeated assignment do nothing at all. If a colour property
                // was changed directly, reassigning the same flag will not restore the matching
                // colours.
                if (_isSubmitPassEnabled != value)
                {
                    _isSubmitPassEnabled = value;
                    // Each colour assignment fires its own property notification before the
                    // IsSubmitPassEnabled notification below, so bindings see up to four changes
                    // for one toggle.
                    BottomRightButtonTextColor = value ? Color.White : Colors.DarkTextGrayTransparent;
                    ButtonUpperColor = value ? Colors.PrimaryGreen : Resource.GetColor("zircon");
                    ButtonLowerColor = value ? Colors.ButtomGradientBottonGreen : Resource.GetColor("zircon");
                    OnPropertyChanged(nameof(IsSubmitPassEnabled));
                }
            }
        }

        /// <summary>
        /// Starts true; nothing in this class clears it, so whoever handles expansion must set it.
        /// </summary>
        bool _jobMatchCardExpandedFirstRun = true;
        public bool JobMatchCardExpandedFirstRun
        {
            get => _jobMatchCardExpandedFirstRun;
            set
            {
                _jobMatchCardExpandedFirstRun = value;
                OnPropertyChanged(nameof(JobMatchCardExpandedFirstRun));
            }
        }

        public bool JobMatchCardHasBeenExpanded
        {
            get => _jobMatchCardHasBeenExpanded;
            set
            {
                _jobMatchCardHasBeenExpanded = value;
                OnPropertyChanged(nameof(JobMatchCardHasBeenExpanded));
            }
        }

        public bool ReleaseMySpotButtonVisibility
        {
            get => _releaseMySpotButtonVisibility;
            set
            {
                _releaseMySpotButtonVisibility = value;
                OnPropertyChanged(nameof(ReleaseMySpotButtonVisibility));
            }
        }

        public bool IsShiftVisible
        {
            get => _isShiftVisible;
            set
            {
                _isShiftVisible = value;
                OnPropertyChanged(nameof(IsShiftVisible));
            }
        }

        public bool IsLocationVisible
        {
            get => _isLocationVisible;
            set
            {
                _isLocationVisible = value;
                OnPropertyChanged(nameof(IsLocationVisible));
            }
        }

        public bool IsPassReasonVisible
        {
            get => _isPassReasonVisible;
            set
            {
                _isPassReasonVisible = value;
                OnPropertyChanged(nameof(IsPassReasonVisible));
            }
        }

        /// <summary>
        /// Initialised empty so bindings never start from a null list.
        /// </summary>
        ObservableCollection<PassReasonModel> _passReasonsList = new ObservableCollection<PassReasonModel>();

        public ObservableCollection<PassReasonModel> PassReasonsList
        {
            get => _passReasonsList;
            set
            {
                // The comparison is by reference, so assigning the same collection instance is
                // ignored, while a different instance with equal contents still notifies.
                if (_passReasonsList != value)
                {
                    _passReasonsList = value;
                    OnPropertyChanged(nameof(PassReasonsList));
                }
            }
        }

        public bool IsItemExpanded
        {
            get => _isItemExpanded;
            set
            {
                _isItemExpanded = value;
                OnPropertyChanged(nameof(IsItemExpanded));
            }
        }

        public ImageSource LocationImageSource
        {
            get => _locationImageSource;
            set
            {
                _locationImageSource = value;
                OnPropertyChanged(nameof(LocationImageSource));
            }
        }

        public string Latitude
        {
            get => _latitude;
            set
            {
                _latitude = value;
                OnPropertyChanged(nameof(Latitude));
            }
        }

        public string Longitude
        {
            get => _longitude;
            set
            {
                _longitude = value;
                OnPropertyChanged(nameof(Longitude));
            }
        }

        public bool IsFlexibleShift
        {
            get => _isFlexibleShift;
            set
            {
                _isFlexibleShift = value;
                OnPropertyChanged(nameof(IsFlexibleShift));
            }
        }

        public string SelectedPartialShiftCountText
        {
            get => _selectedPartialShiftCountText;
            set
            {
                _selectedPartialShiftCountText = value;
                OnPropertyChanged(nameof(SelectedPartialShiftCountText));
            }
        }

        public string MoreShiftText
        {
            get => _moreShiftText;
            set
            {
                _moreShiftText = value;
                OnPropertyChanged(nameof(MoreShiftText));
            }
        }

        public bool IsShiftSecondCardVisible
        {
            get => _isShiftSecondCardVisible;
            set
            {
                _isShiftSecondCardVisible = value;
                OnPropertyChanged(nameof(IsShiftSecondCardVisible));
            }
        }

        public bool IsMoreShiftCardVisible
        {
            get => _isMoreShiftCardVisible;
            set
            {
                _isMoreShiftCardVisible = value;
                OnPropertyChanged(nameof(IsMoreShiftCardVisible));
            }
        }

        public string TopActionButtonText
        {
            get => _topActionButtonText;
            set
            {
                _topActionButtonText = value;
                OnPropertyChanged(nameof(TopActionButtonText));
            }
        }

        public string BottomLeftButtonText
        {
            get => _bottomLeftButtonText;
            set
            {
                _bottomLeftButtonText = value;
                OnPropertyChanged(nameof(BottomLeftButtonText));
            }
        }

        public string BottomLeftButtonAction
        {
            get => _bottomLeftButtonAction;
            set
            {
                // String equality means reassigning the same action text raises no notification;
                // the bottom-right action below uses the same guard, whereas TopActionButtonAction
                // notifies on every assignment.
                if (_bottomLeftButtonAction == value)
                    return;

                _bottomLeftButtonAction = value;
                OnPropertyChanged(nameof(BottomLeftButtonAction));
            }
        }

        public string BottomRightButtonText
        {
            get => _bottomRightButtonText;
            set
            {
                _bottomRightButtonText = value;
                OnPropertyChanged(nameof(BottomRightButtonText));
            }
        }

        public string BottomRightButtonAction
        {
            get => _bottomRightButtonAction;
            set
            {
                if (_bottomRightButtonAction == value)
                    return;

                _bottomRightButtonAction = value;
                OnPropertyChanged(nameof(BottomRightButtonAction));
            }
        }
        /// <summary>
        /// Initial value matches the enabled state of IsSubmitPassEnabled; see its setter for the
        /// disabled colour.
        /// </summary>
        Color _bottomRightButtonTextColor = Xamarin.Forms.Color.White;

        public Xamarin.Forms.Color BottomRightButtonTextColor
        {
            get => _bottomRightButtonTextColor;
            set
            {
                _bottomRightButtonTextColor = value;
                OnPropertyChanged(nameof(BottomRightButtonTextColor));
            }
        }

        /// <summary>
        /// Upper gradient colour; the setter overwrites it whenever IsSubmitPassEnabled changes
        /// value.
        /// </summary>
        Color _buttonUpperColor = Colors.PrimaryGreen;

        public Color ButtonUpperColor
        {
            get => _buttonUpperColor;
            set
            {
                _buttonUpperColor = value;
                OnPropertyChanged(nameof(ButtonUpperColor));
            }
        }

        /// <summary>
        /// Lower gradient colour; it is overwritten alongside ButtonUpperColor by the
        /// IsSubmitPassEnabled setter.
        /// </summary>
        Color _buttonLowerColor = Colors.ButtomGradientBottonGreen;

        public Color ButtonLowerColor
        {
            get => _buttonLowerColor;
            set
            {
                _buttonLowerColor = value;
                OnPropertyChanged(nameof(ButtonLowerColor));
            }
        }

        /// <summary>
        /// Non-notifying default-true flag, separate from the notifying IsDescriptionVisible;
        /// neither one updates the other.
        /// </summary>
        public bool ShowJobDescription { get; set; } = true;

        /// <summary>
        /// Defaults to true through _bookGigVisible.
        /// </summary>
        public bool BookGigVisible
        {
            get => _bookGigVisible;
            set
            {
                _bookGigVisible = value;
                OnPropertyChanged(nameof(BookGigVisible));
            }
        }

        public bool IsShareJobVisible
        {
            get => _isShareJobVisible;
            set
            {
                _isShareJobVisible = value;
                OnPropertyChanged(nameof(IsShareJobVisible));
            }
        }

        public bool IsDescriptionVisible
        {
            get => _isDescriptionVisible;
            set
            {
                _isDescriptionVisible = value;
                OnPropertyChanged(nameof(IsDescriptionVisible));
            }
        }

        public bool IsDressCodeVisible
        {
            get => _isDressCodeVisible;
            set
            {
                _isDressCodeVisible = value;
                OnPropertyChanged(nameof(IsDressCodeVisible));
            }
        }

        /// <summary>
        /// Non-notifying companion to IsDressCodeVisible, defaulting to true; the two are not
        /// linked.
        /// </summary>
        public bool ShowJobDressCode { get; set; } = true;

        public string RoleImage
        {
            get => _roleImage;
            set
            {
                _roleImage = value;
                OnPropertyChanged(nameof(RoleImage));
            }
        }

        /// <summary>
        /// The reason code is a plain auto-property while the reason text notifies, so only the
        /// text refreshes bound views when changed later.
        /// </summary>
        public string PassJobReasonCode { get; set; }

        public string PassJobReasonText
        {
            get => _passJobReasonText;
            set
            {
                _passJobReasonText = value;
                OnPropertyChanged(nameof(PassJobReasonText));
            }
        }

        public bool IsReasonTextFieldVisible
        {
            get => _isReasonTextFieldVisible;
            set
            {
                _isReasonTextFieldVisible = value;
                OnPropertyChanged(nameof(IsReasonTextFieldVisible));
            }
        }

        public bool IsReasonTextCountVisible
        {
            get => _isReasonTextCountVisible;
            set
            {
                // The field is written only when the value differs, but the notification below
                // fires on every assignment regardless.
                if (_isReasonTextCountVisible != value)
                {
                    _isReasonTextCountVisible = value;
                }
                OnPropertyChanged(nameof(IsReasonTextCountVisible));
            }
        }

        public string VenueLocation
        {
            get => _venueLocation;
            set
            {
                _venueLocation = value;
                OnPropertyChanged(nameof(VenueLocation));
            }
        }


        /// <summary>
        /// The setter is declared before the getter; accessor order has no effect on behaviour.
        /// </summary>
        public bool IsPopup
        {
            set
            {
                _isPopup = value;
                OnPropertyChanged(nameof(IsPopup));
            }
            get
            {
                return _isPopup;
            }
        }

        public string TopActionButtonAction
        {
            get => _topActionButtonAction;
            set
            {
                _topActionButtonAction = value;
                OnPropertyChanged(nameof(TopActionButtonAction));
            }
        }

        /// <summary>
        /// Starts false and notifies on every assignment; nothing in this class derives it from
        /// IsCertificationRequired or IsComplainceMet.
        /// </summary>
        public bool HasPendingCerts
        {
            get => _hasPendingCerts;
            set
            {
                _hasPendingCerts = value;
                OnPropertyChanged(nameof(HasPendingCerts));
            }
        }
    }
}
