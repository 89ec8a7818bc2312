/*
 * Shows a read-only review of either up to three List A documents or one List B plus one List C
 * document, each as a title, issuing authority, number and expiration date label. Bindable
 * properties hold the values; each private Update method reads one of them and writes one label,
 * turning enums into titles through the three converters and dates into MM/dd/yyyy text.
 * UpdateDocVisibility chooses which containers show from ProvidingDocType and NumberRequiredDocs.
 * Several List B and C labels also depend on the document type or the expiration flag, so they
 * reflect whatever those hold when their Update method runs.
 */
using System;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2DocsReviewContentControl : ContentView
    {
        /// <summary>
        /// One converter instance per list is shared by every slot of that list, so all three List
        /// A titles go through this same object.
        /// </summary>
        private readonly ListADocTitleConverter _listADocTitleConverter = new ListADocTitleConverter();
        private readonly ListBDocTypeTitleConverter _listBDocTypeConverter = new ListBDocTypeTitleConverter();
        private readonly ListCDocTypeTitleConverter _listCDocTypeConverter = new ListCDocTypeTitleConverter();

        /// <summary>
        /// Each property stores its value in the bindable property system through GetValue and
        /// SetValue, so bindings and code setters share one store; the getter casts the stored
        /// object back to the declared type.
        /// </summary>
        public I9ListADocTitleEnum ListADoc1DocumentTitle
        {
            get { return (I9ListADocTitleEnum)GetValue(ListADoc1DocumentTitleProperty); }
            set { SetValue(ListADoc1DocumentTitleProperty, value); }
        }

        public string ListADoc1IssuingAuthority
        {
            get { return (string)GetValue(ListADoc1IssuingAuthorityProperty); }
            set { SetValue(ListADoc1IssuingAuthorityProperty, value); }
        }

        public string ListADoc1DocumentNumber
        {
            get { return (string)GetValue(ListADoc1DocumentNumberProperty); }
            set { SetValue(ListADoc1DocumentNumberProperty, value); }
        }

        public DateTime? ListADoc1ExpirationDate
        {
            get { return (DateTime?)GetValue(ListADoc1ExpirationDateProperty); }
            set { SetValue(ListADoc1ExpirationDateProperty, value); }
        }

        public I9ListADocTitleEnum ListADoc2DocumentTitle
        {
            get { return (I9ListADocTitleEnum)GetValue(ListADoc2DocumentTitleProperty); }
            set { SetValue(ListADoc2DocumentTitleProperty, value); }
        }

        public string ListADoc2IssuingAuthority
        {
            get { return (string)GetValue(ListADoc2IssuingAuthorityProperty); }
            set { SetValue(ListADoc2IssuingAuthorityProperty, value); }
        }

        public string ListADoc2DocumentNumber
        {
            get { return (string)GetValue(ListADoc2DocumentNumberProperty); }
            set { SetValue(ListADoc2DocumentNumberProperty, value); }
        }

        public DateTime? ListADoc2ExpirationDate
        {
            get { return (DateTime?)GetValue(ListADoc2ExpirationDateProperty); }
            set { SetValue(ListADoc2ExpirationDateProperty, value); }
        }

        public I9ListADocTitleEnum ListADoc3DocumentTitle
        {
            get { return (I9ListADocTitleEnum)GetValue(ListADoc3DocumentTitleProperty); }
            set { SetValue(ListADoc3DocumentTitleProperty, value); }
        }

        public string ListADoc3IssuingAuthority
        {
            get { return (string)GetValue(ListADoc3IssuingAuthorityProperty); }
            set { SetValue(ListADoc3IssuingAuthorityProperty, value); }
        }

        public string ListADoc3DocumentNumber
        {
            get { return (string)GetValue(ListADoc3DocumentNumberProperty); }
            set { SetValue(ListADoc3DocumentNumberProperty, value); }
        }

        public DateTime? ListADoc3ExpirationDate
        {
            get { return (DateTime?)GetValue(ListADoc3ExpirationDateProperty); }
            set { SetValue(ListADoc3ExpirationDateProperty, value); }
        }

        public ListBDocTypeEnum ListBDocType
        {
            get { return (ListBDocTypeEnum)GetValue(ListBDocTypeProperty); }
            set { SetValue(ListBDocTypeProperty, value); }
        }

        public string ListBDoc1IssuingAuthority
        {
            get { return (string)GetValue(ListBDoc1IssuingAuthorityProperty); }
            set { SetValue(ListBDoc1IssuingAuthorityProperty, value); }
        }

        /// <summary>
        /// Shown in place of ListBDoc1IssuingAuthority when ListBDocType is a tribal type;
        /// otherwise it is only stored.
        /// </summary>
        public string ListBDoc1ManuallyEnteredIssuingAuthority
        {
            get { return (string)GetValue(ListBDoc1ManuallyEnteredIssuingAuthorityProperty); }
            set { SetValue(ListBDoc1ManuallyEnteredIssuingAuthorityProperty, value); }
        }

        /// <summary>
        /// Shown in place of ListCDoc1IssuingAuthority when ListCDocType is a tribal type.
        /// </summary>
        public string ListCDoc1ManuallyEnteredIssuingAuthority
        {
            get { return (string)GetValue(ListCDoc1ManuallyEnteredIssuingAuthorityProperty); }
            set { SetValue(ListCDoc1ManuallyEnteredIssuingAuthorityProperty, value); }
        }

        public string ListBDoc1DocumentNumber
        {
            get { return (string)GetValue(ListBDoc1DocumentNumberProperty); }
            set { SetValue(ListBDoc1DocumentNumberProperty, value); }
        }

        public DateTime? ListBDoc1ExpirationDate
        {
            get { return (DateTime?)GetValue(ListBDoc1ExpirationDateProperty); }
            set { SetValue(ListBDoc1ExpirationDateProperty, value); }
        }

        public ListCDocTypeEnum ListCDocType
        {
            get { return (ListCDocTypeEnum)GetValue(ListCDocTypeProperty); }
            set { SetValue(ListCDocTypeProperty, value); }
        }

        public string ListCDoc1IssuingAuthority
        {
            get { return (string)GetValue(ListCDoc1IssuingAuthorityProperty); }
            set { SetValue(ListCDoc1IssuingAuthorityProperty, value); }
        }

        public string ListCDoc1DocumentNumber
        {
            get { return (string)GetValue(ListCDoc1DocumentNumberProperty); }
            set { SetValue(ListCDoc1DocumentNumberProperty, value); }
        }

        public DateTime? ListCDoc1ExpirationDate
        {
            get { return (DateTime?)GetValue(ListCDoc1ExpirationDateProperty); }
            set { SetValue(ListCDoc1ExpirationDateProperty, value); }
        }

        /// <summary>
        /// Selects between the List A layout and the List B plus C layout in UpdateDocVisibility.
        /// </summary>
        public Section2ProvidingDocTypeEnum ProvidingDocType
        {
            get { return (Section2ProvidingDocTypeEnum)GetValue(ProvidingDocTypeProperty); }
            set { SetValue(ProvidingDocTypeProperty, value); }
        }

        /// <summary>
        /// Read only in the List A case of UpdateDocVisibility, to decide how many List A slots
        /// show.
        /// </summary>
        public int NumberRequiredDocs
        {
            get { return (int)GetValue(NumberRequiredDocsProperty); }
            set { SetValue(NumberRequiredDocsProperty, value); }
        }

		/// <summary>
		/// Compared only against No: any other value shows the List B date, and No shows N/A.
		/// </summary>
		public HasExpirationDateEnum ListBDocHasExpirationDate
		{
			get { return (HasExpirationDateEnum)GetValue(ListBDocHasExpirationDateProperty); }
			set { SetValue(ListBDocHasExpirationDateProperty, value); }
		}
		public HasExpirationDateEnum ListCDocHasExpirationDate
		{
			get { return (HasExpirationDateEnum)GetValue(ListCDocHasExpirationDateProperty); }
			set { SetValue(ListCDocHasExpirationDateProperty, value); }
		}

		public I9Section2DocsReviewContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For ListA, slot 1 always shows and the later slots follow NumberRequiredDocs: with 2,
        /// slot 2 shows and slot 3 hides; with 1 or less, both hide. ListBandC hides the List A
        /// container and shows B and C but leaves the slot 2 and 3 flags as they were. The switch
        /// has no default, so any other ProvidingDocType value changes no visibility at all.
        /// </summary>
        private void UpdateDocVisibility()
        {
            switch (ProvidingDocType)
            {
                case Section2ProvidingDocTypeEnum.ListA:
                    ListADocsContainer.IsVisible = true;
                    ListADoc2Container.IsVisible = NumberRequiredDocs >= 2;
                    ListADoc3Container.IsVisible = NumberRequiredDocs >= 3;
                    ListBDocContainer.IsVisible = false;
                    ListCDocContainer.IsVisible = false;
                    break;
                case Section2ProvidingDocTypeEnum.ListBandC:
                    ListADocsContainer.IsVisible = false;
                    ListBDocContainer.IsVisible = true;
                    ListCDocContainer.IsVisible = true;
                    break;
            }
        }

        private void UpdateListADoc1DocumentTitle()
        {
            ListADoc1TitleLabel.Text = _listADocTitleConverter.Convert(ListADoc1DocumentTitle);
        }

        private void UpdateListADoc1IssuingAuthority()
        {
            ListADoc1IssuingAuthorityLabel.Text = ListADoc1IssuingAuthority;
        }

        private void UpdateListADoc1DocumentNumber()
        {
            ListADoc1DocumentNumberLabel.Text = ListADoc1DocumentNumber;
        }

        /// <summary>
        /// With no date the null-conditional yields null and the label is cleared. The custom
        /// format zero-pads month and day and writes a four-digit year, and in .NET the "/" takes
        /// the current culture's date separator.
        /// </summary>
        private void UpdateListADoc1ExpirationDate()
        {
            ListADoc1ExpirationDateLabel.Text = ListADoc1ExpirationDate?.ToString("MM/dd/yyyy");
        }

        private void UpdateListADoc2DocumentTitle()
        {
            ListADoc2TitleLabel.Text = _listADocTitleConverter.Convert(ListADoc2DocumentTitle);
        }

        private void UpdateListADoc2IssuingAuthority()
        {
            ListADoc2IssuingAuthorityLabel.Text = ListADoc2IssuingAuthority;
        }

        private void UpdateListADoc2DocumentNumber()
        {
            ListADoc2DocumentNumberLabel.Text = ListADoc2DocumentNumber;
        }

        private void UpdateListADoc2ExpirationDate()
        {
            ListADoc2ExpirationDateLabel.Text = ListADoc2ExpirationDate?.ToString("MM/dd/yyyy");
        }

        private void UpdateListADoc3DocumentTitle()
        {
            ListADoc3TitleLabel.Text = _listADocTitleConverter.Convert(ListADoc3DocumentTitle);
        }

        private void UpdateListADoc3IssuingAuthority()
        {
            ListADoc3IssuingAuthorityLabel.Text = ListADoc3IssuingAuthority;
        }

        private void UpdateListADoc3DocumentNumber()
        {
            ListADoc3DocumentNumberLabel.Text = ListADoc3DocumentNumber;
        }

        private void UpdateListADoc3ExpirationDate()
        {
            ListADoc3ExpirationDateLabel.Text = ListADoc3ExpirationDate?.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Only the title label is refreshed here; the issuing authority label, which also depends
        /// on the type, keeps its text until UpdateListBDoc1IssuingAuthority runs again.
        /// </summary>
        private void UpdateListBDocType()
        {
            ListBDocTitleLabel.Text = _listBDocTypeConverter.Convert(ListBDocType);
        }

        /// <summary>
        /// TribalDoc and ReceiptTribalDoc show the manually entered authority, and every other type
        /// shows the stored one, so the label follows ListBDocType as it stood when this ran.
        /// </summary>
        private void UpdateListBDoc1IssuingAuthority()
        {
            var isTribalDoc = ListBDocType == ListBDocTypeEnum.TribalDoc || ListBDocType == ListBDocTypeEnum.ReceiptTribalDoc;
            ListBDocIssuingAuthorityLabel.Text = isTribalDoc ? ListBDoc1ManuallyEnteredIssuingAuthority : ListBDoc1IssuingAuthority;
        }

        private void UpdateListBDoc1DocumentNumber()
        {
            ListBDocDocumentNumberLabel.Text = ListBDoc1DocumentNumber;
        }

        private void UpdateListBDoc1ExpirationDate()
        {
            // A No flag gives "N/A" even when a date is stored; any other flag gives the formatted
            // date, or null when no date is set, which clears the label.
            ListBDocExpirationDateLabel.Text = ListBDocHasExpirationDate != HasExpirationDateEnum.No ? ListBDoc1ExpirationDate?.ToString("MM/dd/yyyy") : "N/A";
        }

        /// <summary>
        /// The document number is refreshed here because its masking depends on ListCDocType, so
        /// changing the type masks or unmasks a number already on screen.
        /// </summary>
        private void UpdateListCDocType()
        {
            ListCDocTitleLabel.Text = _listCDocTypeConverter.Convert(ListCDocType);
            UpdateListCDoc1DocumentNumber();
        }

        /// <summary>
        /// Same choice as for List B: the two tribal types show the manually entered authority, and
        /// every other type shows ListCDoc1IssuingAuthority.
        /// </summary>
        private void UpdateListCDoc1IssuingAuthority()
        {
            var isTribalDoc = ListCDocType == ListCDocTypeEnum.TribalDoc || ListCDocType == ListCDocTypeEnum.ReceiptTribalDoc;
            ListCDocIssuingAuthorityLabel.Text = isTribalDoc ? ListCDoc1ManuallyEnteredIssuingAuthority : ListCDoc1IssuingAuthority;
        }

        /// <summary>
        /// Masking applies only to a non-blank number on UnrestrictedSSCard or
        /// ReceiptUnrestrictedSSCard. It keeps the last four characters of the stored string, so
        /// "123456789" becomes "XXX-XX-6789", and "123-45-6789" gives the same result.
        /// </summary>
        private void UpdateListCDoc1DocumentNumber()
        {
            if(!string.IsNullOrWhiteSpace(ListCDoc1DocumentNumber)) {
                if(ListCDocType == ListCDocTypeEnum.UnrestrictedSSCard || ListCDocType == ListCDocTypeEnum.ReceiptUnrestrictedSSCard) {
                    var hiddenDocumentNumber = $"XXX-XX-{ListCDoc1DocumentNumber.Substring(ListCDoc1DocumentNumber.Length - 4, 4)}";
                    ListCDocDocumentNumberLabel.Text = hiddenDocumentNumber;
                    return;
                }
            }
            
            // Reached for blank numbers and for every other type, which show the stored text
            // unchanged, including null or whitespace.
            ListCDocDocumentNumberLabel.Text = ListCDoc1DocumentNumber;
        }

        private void UpdateListCDoc1ExpirationDate()
        {
            // Same rule as List B, driven by ListCDocHasExpirationDate: only No shows "N/A".
            ListCDocExpirationDateLabel.Text = ListCDocHasExpirationDate != HasExpirationDateEnum.No ? ListCDoc1ExpirationDate?.ToString("MM/dd/yyyy") : "N/A";
        }
    }
}
