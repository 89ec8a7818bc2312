/*
 * View state for one List A document: the title and its picker index, plus separate enabled and
 * visible flags for each of issuing authority, document number, expiration date, TPS extension,
 * and the front and back images. The Enable methods act on individual fields, and the TPS one
 * takes an optional checked state. ClearAndReset resets the whole set.
 */
using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
    public interface II9ListADocumentViewModel
    {
        I9ListADocTitleEnum Title { get; set; }
        bool TitleIsEnabled { get; set; }
        bool TitleIsVisible { get; set; }
        int TitleIndex { get; set; }
        IList<string> IssuingAuthorityItemsSource { get; set; }
        bool IssuingAuthorityIsEnabled { get; set; }
        bool IssuingAuthorityIsVisible { get; set; }
        bool DocumentNumberIsEnabled { get; set; }
        bool DocumentNumberIsVisible { get; set; }
        bool ExpirationDateIsEnabled { get; set; }
        bool ExpirationDateIsVisible { get; set; }
        bool TpsExtensionIsChecked { get; set; }
        bool TpsExtensionIsEnabled { get; set; }
        bool TpsExtensionIsVisible { get; set; }
        bool FrontImageIsEnabled { get; set; }
        bool FrontImageIsVisible { get; set; }
        bool BackImageIsEnabled { get; set; }
        bool BackImageIsVisible { get; set; }

        void EnableFrontImage();
        void EnableBackImage();
        void EnableDocumentNumber();
        void EnableExpirationDate();
        void ClearAndReset();
        void EnableIssuingAuthority();
        void EnableTpsExtension(bool isChecked = false);
    }
}
