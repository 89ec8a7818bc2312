using DraveRel.Core.Base;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// One reason in a job card's pass list: the server's code and text, and the radio image and
    /// selection the pass tile toggles.
    /// </summary>
    public class PassReasonModel : BindableBase
    {
        string _passReasonText;
        string _passReasonCode;
        string _reasonItemImageSource;
        bool _isSelected;

        public string PassReasonText
        {
            get { return _passReasonText; }
            set { SetProperty(ref _passReasonText, value); }
        }

        public string PassReasonCode
        {
            get { return _passReasonCode; }
            set { SetProperty(ref _passReasonCode, value); }
        }

        public string ReasonItemImageSource
        {
            get { return _reasonItemImageSource; }
            set { SetProperty(ref _reasonItemImageSource, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
