/*
 * Holds the display state of a List A document form: the chosen title, its index, the
 * issuing-authority choices, and a visible and an enabled flag for each input. ClearAndReset hides
 * and disables every input and sets the title to Unknown. The Enable methods then turn individual
 * inputs back on in pairs, so callers reset first and enable only what the chosen document needs.
 * Every property change goes through SetProperty from BindableBase.
 */
using System.Collections.Generic;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    /// <summary>
    /// The flags start true, so before the first ClearAndReset every input is shown and editable.
    /// </summary>
    public class I9ListADocumentViewModel : BindableBase, II9ListADocumentViewModel
    {
        private I9ListADocTitleEnum _title;
        public I9ListADocTitleEnum Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool _titleIsEnabled = true;
        public bool TitleIsEnabled
        {
            get => _titleIsEnabled;
            set => SetProperty(ref _titleIsEnabled, value);
        }

        private bool _titleIsVisible = true;
        public bool TitleIsVisible
        {
            get => _titleIsVisible;
            set => SetProperty(ref _titleIsVisible, value);
        }

        /// <summary>
        /// Starts at -1 rather than 0 so that no title position is selected at first. ClearAndReset
        /// does not change it.
        /// </summary>
        private int _titleIndex = -1;
        public int TitleIndex
        {
            get => _titleIndex;
            set => SetProperty(ref _titleIndex, value);
        }

        /// <summary>
        /// ClearAndReset swaps in a fresh empty list rather than clearing this one, so a caller
        /// still holding the old list keeps its items.
        /// </summary>
        private IList<string> _issuingAuthorityItemsSource = new List<string>();
        public IList<string> IssuingAuthorityItemsSource
        {
            get => _issuingAuthorityItemsSource;
            set => SetProperty(ref _issuingAuthorityItemsSource, value);
        }

        private bool _issuingAuthorityIsEnabled = true;
        public bool IssuingAuthorityIsEnabled
        {
            get => _issuingAuthorityIsEnabled;
            set => SetProperty(ref _issuingAuthorityIsEnabled, value);
        }

        private bool _issuingAuthorityIsVisible = true;
        public bool IssuingAuthorityIsVisible
        {
            get => _issuingAuthorityIsVisible;
            set => SetProperty(ref _issuingAuthorityIsVisible, value);
        }

        private bool _documentNumberIsEnabled = true;
        public bool DocumentNumberIsEnabled
        {
            get => _documentNumberIsEnabled;
            set => SetProperty(ref _documentNumberIsEnabled, value);
        }

        private bool _documentNumberIsVisible = true;
        public bool DocumentNumberIsVisible
        {
            get => _documentNumberIsVisible;
            set => SetProperty(ref _documentNumberIsVisible, value);
        }

        private bool _expirationDateIsEnabled = true;
        public bool ExpirationDateIsEnabled
        {
            get => _expirationDateIsEnabled;
            set => SetProperty(ref _expirationDateIsEnabled, value);
        }

        private bool _expirationDateIsVisible = true;
        public bool ExpirationDateIsVisible
        {
            get => _expirationDateIsVisible;
            set => SetProperty(ref _expirationDateIsVisible, value);
        }

        /// <summary>
        /// Starts false; neither ClearAndReset nor EnableTpsExtension changes it.
        /// </summary>
        private bool _tpsExtensionIsChecked;
        public bool TpsExtensionIsChecked
        {
            get => _tpsExtensionIsChecked;
            set => SetProperty(ref _tpsExtensionIsChecked, value);
        }

        private bool _tpsExtensionIsEnabled = true;
        public bool TpsExtensionIsEnabled
        {
            get => _tpsExtensionIsEnabled;
            set => SetProperty(ref _tpsExtensionIsEnabled, value);
        }

        private bool _tpsExtensionIsVisible = true;
        public bool TpsExtensionIsVisible
        {
            get => _tpsExtensionIsVisible;
            set => SetProperty(ref _tpsExtensionIsVisible, value);
        }

        private bool _frontImageIsEnabled = true;
        public bool FrontImageIsEnabled
        {
            get => _frontImageIsEnabled;
            set => SetProperty(ref _frontImageIsEnabled, value);
        }

        private bool _frontImageIsVisible = true;
        public bool FrontImageIsVisible
        {
            get => _frontImageIsVisible;
            set => SetProperty(ref _frontImageIsVisible, value);
        }

        private bool _backImageIsEnabled = true;
        public bool BackImageIsEnabled
        {
            get => _backImageIsEnabled;
            set => SetProperty(ref _backImageIsEnabled, value);
        }

        private bool _backImageIsVisible = true;
        public bool BackImageIsVisible
        {
            get => _backImageIsVisible;
            set => SetProperty(ref _backImageIsVisible, value);
        }

        /// <summary>
        /// Sets the title to Unknown and turns off both flags for every input. TitleIndex and
        /// TpsExtensionIsChecked keep their values, and the title has no Enable method here to turn
        /// it back on.
        /// </summary>
        public void ClearAndReset()
        {
            Title = I9ListADocTitleEnum.Unknown;
            TitleIsEnabled = false;
            TitleIsVisible = false;

            IssuingAuthorityItemsSource = new List<string>();
            IssuingAuthorityIsEnabled = false;
            IssuingAuthorityIsVisible = false;

            DocumentNumberIsEnabled = false;
            DocumentNumberIsVisible = false;

            ExpirationDateIsEnabled = false;
            ExpirationDateIsVisible = false;

            TpsExtensionIsEnabled = false;
            TpsExtensionIsVisible = false;

            FrontImageIsEnabled = false;
            FrontImageIsVisible = false;

            BackImageIsEnabled = false;
            BackImageIsVisible = false;
        }

        /// <summary>
        /// Each Enable method sets visibility before the enabled flag, so a control becomes enabled
        /// only after it is shown.
        /// </summary>
        public void EnableIssuingAuthority()
        {
            IssuingAuthorityIsVisible = true;
            IssuingAuthorityIsEnabled = true;
        }

        /// <summary>
        /// Shows and enables the TPS extension control; TpsExtensionIsChecked stays as it was.
        /// </summary>
        public void EnableTpsExtension(bool isChecked = false)
        {
            TpsExtensionIsVisible = true;
            TpsExtensionIsEnabled = true;
        }

        public void EnableFrontImage()
        {
            FrontImageIsVisible = true;
            FrontImageIsEnabled = true;
        }

        public void EnableBackImage()
        {
            BackImageIsVisible = true;
            BackImageIsEnabled = true;
        }

        /// <summary>
        /// Enables the number input only; any rule for the number's content lives in the data view
        /// model.
        /// </summary>
        public void EnableDocumentNumber()
        {
            DocumentNumberIsVisible = true;
            DocumentNumberIsEnabled = true;
        }

        public void EnableExpirationDate()
        {
            ExpirationDateIsVisible = true;
            ExpirationDateIsEnabled = true;
        }
    }
}
