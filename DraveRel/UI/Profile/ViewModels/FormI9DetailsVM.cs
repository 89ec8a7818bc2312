/*
 * Builds a read-only summary of an I-9 verification form for display, and sends edits of that form
 * back through ProfileService. Either load method passes a model to Bindi9FormDetails.
 * Bindi9FormDetails keeps the model in I9FormDetails and hands each section to a formatting
 * helper. Each helper turns its section into localized "Label: value" strings, a document list and
 * visibility flags that the view binds to. SubmitI9FormEditDetailsAsync sends the kept model, so a
 * non-null model must be bound first; on success UndoSaveChanges clears the edit flags and the
 * cached form in ProfileService. ValidateServerResponse maps a failed submit's validation errors
 * to a page number.
 */
namespace DraveRel.UI.Profile.ViewModels
{
    using Candidate.Business;
    using Candidate.Models;
    using global::Core;
    using global::Core.Base;
    using Enums;
    using DraveRel.Utilities;
    using DraveRel.Models;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Adds no state or behaviour of its own; everything comes from BaseView.
    /// </summary>
    public class FederalFormSummaryVM : BaseView
    {

        public FederalFormSummaryVM() : base()
        {

        }
    }

    public class FormI9DetailsVM : BaseViewModel
    {
        public FormI9DetailsVM() : base()
        {

        }

        /// <summary>
        /// The last non-null model given to Bindi9FormDetails, kept so SubmitI9FormEditDetailsAsync
        /// can send the same object back. It stays null until a load binds a model, and submitting
        /// then throws NullReferenceException.
        /// </summary>
        DraveRel.Models.I9VerificationFormDetails I9FormDetails;

        public bool NeedForceUpdate { get; set; }

        /// <summary>
        /// Copied from ProfileService.HasChangesInSectionOneEdit after a server load and reset by
        /// UndoSaveChanges; unlike the bound properties below, it raises no PropertyChanged.
        /// </summary>
        public Boolean HasEditChanges { get; set; }

        public WorkFlowStepType CurrentworkFlowStepType { get; set; }

        private string firstName;
        /// <summary>
        /// Holds the whole display line: a localized label, a colon, a space and the value. It is
        /// not the bare name. The other personal-data properties below follow the same pattern.
        /// </summary>
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        private string middleInitial;
        public string MiddleInitial
        {
            get
            {
                return middleInitial;
            }
            set
            {
                middleInitial = value;
                OnPropertyChanged("MiddleInitial");
            }
        }

        private string lastName;
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
                OnPropertyChanged("LastName");
            }
        }

        private string otherName;
        public string OtherName
        {
            get
            {
                return otherName;
            }
            set
            {
                otherName = value;
                OnPropertyChanged("OtherName");
            }
        }

        private string dateOfBirth;
        public string DateOfBirth
        {
            get
            {
                return dateOfBirth;
            }
            set
            {
                dateOfBirth = value;
                OnPropertyChanged("DateOfBirth");
            }
        }

        private string email;
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        private string mobileNumber;
        public string MobileNumber
        {
            get
            {
                return mobileNumber;
            }
            set
            {
                mobileNumber = value;
                OnPropertyChanged("MobileNumber");
            }
        }

        private string address;
        /// <summary>
        /// Multi-line text built by ProfileService.FormatDisplayAddress from the template in
        /// FormatCandidateAddressData, not a raw field.
        /// </summary>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        private string ssn;
        /// <summary>
        /// Either the raw SSN or, when the model's SSN is exactly an empty string, a localized
        /// placeholder text.
        /// </summary>
        public string SSN
        {
            get
            {
                return ssn;
            }
            set
            {
                ssn = value;
                OnPropertyChanged("SSN");
            }
        }

        private string alienNumber;
        /// <summary>
        /// Document name from the static authorization-document list, then ": " and the number that
        /// matches the alien document type.
        /// </summary>
        public string AlienNumber
        {
            get
            {
                return alienNumber;
            }
            set
            {
                alienNumber = value;
                OnPropertyChanged("AlienNumber");
            }
        }

        private string i9CitizenshipTypeText;
        public string I9CitizenshipTypeText
        {
            get
            {
                return i9CitizenshipTypeText;
            }
            set
            {
                i9CitizenshipTypeText = value;
                OnPropertyChanged("I9CitizenshipTypeText");
            }
        }

        private bool showCitizenNonCitizenItem;
        /// <summary>
        /// This flag, ShowLawfulResidence and ShowAlienDocContent are set together by the three
        /// Show* helpers, so that one citizenship section is visible for a known type.
        /// </summary>
        public bool ShowCitizenNonCitizenItem
        {
            get
            {
                return showCitizenNonCitizenItem;
            }
            set
            {
                showCitizenNonCitizenItem = value;
                OnPropertyChanged("ShowCitizenNonCitizenItem");
            }
        }

        private bool showLawfulResidence;
        public bool ShowLawfulResidence
        {
            get
            {
                return showLawfulResidence;
            }
            set
            {
                showLawfulResidence = value;
                OnPropertyChanged("ShowLawfulResidence");
            }
        }

        private string lprAlienNumber;
        public string LprAlienNumber
        {
            get
            {
                return lprAlienNumber;
            }
            set
            {
                lprAlienNumber = value;
                OnPropertyChanged("LprAlienNumber");
            }
        }


        private bool showAlienDocContent;
        public bool ShowAlienDocContent
        {
            get
            {
                return showAlienDocContent;
            }
            set
            {
                showAlienDocContent = value;
                OnPropertyChanged("ShowAlienDocContent");
            }
        }

        private string docExpirydate;
        public string DocExpirydate
        {
            get
            {
                return docExpirydate;
            }
            set
            {
                docExpirydate = value;
                OnPropertyChanged("DocExpirydate");
            }
        }

        private string countryofIssurance;
        public string CountryofIssurance
        {
            get
            {
                return countryofIssurance;
            }
            set
            {
                countryofIssurance = value;
                OnPropertyChanged("CountryofIssurance");
            }
        }

        private bool showCountryOfIssurance;
        public bool ShowCountryOfIssurance
        {
            get
            {
                return showCountryOfIssurance;
            }
            set
            {
                showCountryOfIssurance = value;
                OnPropertyChanged("ShowCountryOfIssurance");
            }
        }

        private string representativeFirstName;
        public string RepresentativeFirstName
        {
            get
            {
                return representativeFirstName;
            }
            set
            {
                representativeFirstName = value;
                OnPropertyChanged("RepresentativeFirstName");
            }
        }

        private string representativeLastName;
        public string RepresentativeLastName
        {
            get
            {
                return representativeLastName;
            }
            set
            {
                representativeLastName = value;
                OnPropertyChanged("RepresentativeLastName");
            }
        }

        private string representativeEmail;
        public string RepresentativeEmail
        {
            get
            {
                return representativeEmail;
            }
            set
            {
                representativeEmail = value;
                OnPropertyChanged("RepresentativeEmail");
            }
        }

        private string representativeMobileNumber;
        public string RepresentativeMobileNumber
        {
            get
            {
                return representativeMobileNumber;
            }
            set
            {
                representativeMobileNumber = value;
                OnPropertyChanged("RepresentativeMobileNumber");
            }
        }

        private ObservableCollection<DocumentDetailsModel> documents;
        public ObservableCollection<DocumentDetailsModel> Documents
        {
            get
            {
                return documents;
            }
            set
            {
                documents = value;
                OnPropertyChanged("Documents");
            }
        }

        private double listViewHeight;
        /// <summary>
        /// Set to 45 per document row by ShowDocuments; it is not measured from the view.
        /// </summary>
        public double ListViewHeight
        {
            get
            {
                return listViewHeight;
            }
            set
            {
                listViewHeight = value;
                OnPropertyChanged("ListViewHeight");
            }
        }

        private Boolean showExpirydate;
        /// <summary>
        /// False when the authorized-to-work date is DateTime.MinValue, so DocExpirydate is hidden
        /// even though it is always filled for aliens.
        /// </summary>
        public Boolean ShowExpirydate
        {
            get
            {
                return showExpirydate;
            }
            set
            {
                showExpirydate = value;
                OnPropertyChanged("ShowExpirydate");
            }
        }

        private Boolean showAgentDetailEdit;
        public Boolean ShowAgentDetailEdit
        {
            get
            {
                return showAgentDetailEdit;
            }
            set
            {
                showAgentDetailEdit = value;
                OnPropertyChanged("ShowAgentDetailEdit");
            }
        }



        /// <summary>
        /// Binds first and then copies the service's edit flag, so HasEditChanges reflects the
        /// service state after this fetch. forceUpdate is passed straight to the service.
        /// </summary>
        public async Task LoadI9FormDetailsFromServer(bool forceUpdate)
        {

            Bindi9FormDetails(await ProfileService.Instance().GetI9VerificationDetails(forceUpdate));
            HasEditChanges = ProfileService.Instance().HasChangesInSectionOneEdit;
        }

        /// <summary>
        /// Binds whatever model ProfileService holds in memory. After UndoSaveChanges that is null,
        /// so Bindi9FormDetails does nothing and the values shown last stay on screen.
        /// </summary>
        public void LoadI9FormDetailsFromBusiness()
        {
            Bindi9FormDetails(ProfileService.Instance().I9VerificationFormDetails);
        }


        /// <summary>
        /// Copies the five address parts into a FormattedAddress; the layout comes from the
        /// bracketed placeholder template, with \n giving one address part per display line.
        /// </summary>
        private void FormatCandidateAddressData(I9FormCandidateDetails candidateDetails)
        {
            FormattedAddress formattedAddress = new FormattedAddress
            {
                Line1 = candidateDetails.street,
                Line2 = candidateDetails.apartment,
                City = candidateDetails.city,
                State = candidateDetails.state,
                PostCode = candidateDetails.zipCode
            };

            Address = ProfileService.Instance().FormatDisplayAddress(formattedAddress, "[Street Name] \n[Line 2] \n[City] [State] [Postal Code]\n[Country]");

        }


        /// <summary>
        /// A null agent leaves any earlier representative strings unchanged. The email and mobile
        /// labels reuse the same resource keys as the candidate's own fields.
        /// </summary>
        private void ShowRepresentativeDetails(AgentDetails agentDetails)
        {
            if (agentDetails != null)
            {
                RepresentativeFirstName = $"{Localize.GetString("res_cand_i9verificationForm_AgentFirstName")}:" + " " + agentDetails.firstName;
                RepresentativeLastName = $"{Localize.GetString("res_cand_i9verificationForm_AgentLastName")}:" + " " + agentDetails.lastName;
                RepresentativeEmail = $"{Localize.GetString("res_cand_profile_deeplinkforgetpassword_emaillabel")}:" + " " + agentDetails.email;
                RepresentativeMobileNumber = $"{Localize.GetString("res_can_profile_mobilenumber_placeholder")}:" + " " + agentDetails.mobileNumber;
            }
        }

        /// <summary>
        /// Each value is prefixed with its localized label and ": ". A null field gives just
        /// "Label: ", because string concatenation treats null as empty. The birth date goes
        /// through DataService.GetFormattedDate with a fixed country config, so its format does not
        /// follow the device locale.
        /// </summary>
        private void FormatCandidatePersonalData(I9FormCandidateDetails candidateDetails)
        {
            FirstName = $"{Localize.GetString("res_cand_i9verificationForm_AgentFirstName")}:" + " " + candidateDetails.firstName;
            MiddleInitial = $"{Localize.GetString("res_i9details_middleinitial_label")}:" + " " + candidateDetails.middleName;
            LastName = $"{Localize.GetString("res_cand_i9verificationForm_AgentLastName")}:" + " " + candidateDetails.lastName;
            OtherName = $"{Localize.GetString("res_cand_i9verificationForm_AgentOtherName")}:" + " " + candidateDetails.otherName;

            string formattedDateOfBirth = DataService.Instance().GetFormattedDate(CountryConfigEnum.IN, candidateDetails.dateOfBirth);

            DateOfBirth = $"{Localize.GetString("res_cand_profile_createprofile_dobLabel")}:" + " " + formattedDateOfBirth;
            Email = $"{Localize.GetString("res_cand_profile_deeplinkforgetpassword_emaillabel")}:" + " " + candidateDetails.email;
            MobileNumber = $"{Localize.GetString("res_can_profile_mobilenumber_placeholder")}:" + " " + candidateDetails.telephonenumber;
        }

        /// <summary>
        /// Assigns a fresh collection through the setter first, then adds rows to it, so a bound
        /// list sees one collection change followed by one Add per document.
        /// </summary>
        private void ShowDocuments(List<DocumentDetails> documentDetails)
        {
            Documents = new ObservableCollection<DocumentDetailsModel>();
            // With null input the list is left empty, but ListViewHeight keeps its previous value.
            if (documentDetails != null)
            {
                // Fixed row height: three documents give 3 * 45 = 135.
                ListViewHeight = 45 * documentDetails.Count;
                foreach (var details in documentDetails)
                {
                    // Row text is the title, then a space and "(", the localized list name from
                    // GetDocumentType, a space, the localized document word and ")".
                    var documentItem = new DocumentDetailsModel { DocumentText = $"{details.documentTitle} ({GetDocumentType(details.documentListId)} " + Localize.GetString("res_cand_i9formDetails_document_text") + ")" };
                    Documents.Add(documentItem);
                }
            }
        }

        /// <summary>
        /// Dispatches each section of the model to its helper. A null model changes nothing,
        /// including I9FormDetails. A null candidate or citizenship section skips only that
        /// section's helpers. Agent and document helpers always run for a non-null model, and each
        /// handles its own null input.
        /// </summary>
        private void Bindi9FormDetails(I9VerificationFormDetails i9VerificationFormDetails)
        {
            if (i9VerificationFormDetails != null)
            {
                I9FormDetails = i9VerificationFormDetails;
                if (i9VerificationFormDetails.candidateDetails != null)
                {
                    FormatCandidateAddressData(i9VerificationFormDetails.candidateDetails);
                    FormatCandidatePersonalData(i9VerificationFormDetails.candidateDetails);
                    // Only an exact empty string triggers the placeholder; a null SSN is assigned
                    // as null.
                    SSN = i9VerificationFormDetails.candidateDetails.ssn != string.Empty ?
                        i9VerificationFormDetails.candidateDetails.ssn : Localize.GetString("res_can_i9Form_have_applied_ssn_text");
                }
                if (i9VerificationFormDetails.citizenshipAttestationDetails != null)
                {
                    // A citizenship type outside these four cases leaves I9CitizenshipTypeText at
                    // its previous value.
                    switch (i9VerificationFormDetails.citizenshipAttestationDetails.citizenshipType)
                    {
                        case CitizenshipEnum.UsCitizen:
                            I9CitizenshipTypeText = Localize.GetString("res_can_i9form_citizen_us");
                            break;

                        case CitizenshipEnum.NonCitizenNational:
                            I9CitizenshipTypeText = Localize.GetString("res_can_i9form_non_citizen_us");
                            break;

                        case CitizenshipEnum.PermanentResident:
                            I9CitizenshipTypeText = Localize.GetString("res_can_i9form_lawful_permanent_us");
                            break;

                        case CitizenshipEnum.AlienAuthorizedToWork:
                            I9CitizenshipTypeText = Localize.GetString("res_can_i9form_alien_authorise_us");
                            break;
                    }


                    // Each helper acts only when the type is its own, setting its flag true and
                    // the other two false. For example, PermanentResident shows the
                    // lawful-residence section only. For any other type all three flags keep their
                    // earlier values.
                    ShowCitizenshipDetails(i9VerificationFormDetails.citizenshipAttestationDetails);
                    ShowLawfulPermanentResident(i9VerificationFormDetails.citizenshipAttestationDetails);
                    ShowAlienDetails(i9VerificationFormDetails.citizenshipAttestationDetails);
                }


                ShowRepresentativeDetails(i9VerificationFormDetails.agentDetails);
                ShowDocuments(i9VerificationFormDetails.documentDetails);
            }
        }
        /// <summary>
        /// Citizens and non-citizen nationals share one section with no extra fields.
        /// </summary>
        private void ShowCitizenshipDetails(CitizenshipAttestationDetails citizenshipAttestationDetails)
        {

            if ((citizenshipAttestationDetails.citizenshipType == CitizenshipEnum.UsCitizen) || (citizenshipAttestationDetails.citizenshipType == CitizenshipEnum.NonCitizenNational))
            {
                ShowCitizenNonCitizenItem = true;
                ShowLawfulResidence = false;
                ShowAlienDocContent = false;
            }
        }

        /// <summary>
        /// The lawful-permanent-resident section also fills LprAlienNumber from the model.
        /// </summary>
        private void ShowLawfulPermanentResident(CitizenshipAttestationDetails citizenshipAttestationDetails)
        {
            if ((citizenshipAttestationDetails.citizenshipType == CitizenshipEnum.PermanentResident))
            {
                ShowLawfulResidence = true;
                LprAlienNumber = citizenshipAttestationDetails.lprAlienNumber;
                ShowCitizenNonCitizenItem = false;
                ShowAlienDocContent = false;
            }
        }

        /// <summary>
        /// Fills the alien section: the expiry line, its visibility, and a numbered line labelled
        /// with the document name. The field that supplies the number depends on alienDocType.
        /// </summary>
        private void ShowAlienDetails(CitizenshipAttestationDetails citizenshipAttestationDetails)
        {
            if ((citizenshipAttestationDetails.citizenshipType == CitizenshipEnum.AlienAuthorizedToWork))
            {
                ShowAlienDocContent = true;
                ShowCitizenNonCitizenItem = false;
                ShowLawfulResidence = false;
                // Built even when the date is DateTime.MinValue; ShowExpirydate then hides it.
                DocExpirydate = $"{Localize.GetString("res_expiry_date_Text")}" + ":" + " " +DataService.Instance().GetFormattedDate(CountryConfigEnum.IN, citizenshipAttestationDetails.authorizedToWorkUntil);
                ShowExpirydate = citizenshipAttestationDetails.authorizedToWorkUntil != DateTime.MinValue ? true : false;
                // Looks up the display name whose Id equals the enum's integer value in the static
                // authorization-document list. If no entry matches, the label part is empty and
                // the line starts with ": ".
                var alienText = (global::i9FormStaticItem.GetI9FormAuthorizationDocument().Any(key => key.Id == (int)citizenshipAttestationDetails.alienDocType))
                    ? global::i9FormStaticItem.GetI9FormAuthorizationDocument().Find(key => key.Id == (int)citizenshipAttestationDetails.alienDocType).Name : string.Empty;
                // A foreign passport shows the passport number and also reveals and fills the
                // country of issuance.
                if (citizenshipAttestationDetails.alienDocType == AlienDocTypeEnum.ForeignPassport)
                {
                    AlienNumber = $"{alienText}" + ":" + " " + citizenshipAttestationDetails.passport;
                    ShowCountryOfIssurance = true;
                    CountryofIssurance = citizenshipAttestationDetails.countryOfIssuance;
                }
                else if (citizenshipAttestationDetails.alienDocType == AlienDocTypeEnum.AlienRegistrationNumber ||
                         citizenshipAttestationDetails.alienDocType == AlienDocTypeEnum.UscisNumber)
                {
                    AlienNumber = $"{alienText}" + ":" + " " + citizenshipAttestationDetails.alienNumber;
                }
                else if (citizenshipAttestationDetails.alienDocType == AlienDocTypeEnum.FormI94AdmissionNumber)
                {
                    AlienNumber = $"{alienText}" + ":" + " " + citizenshipAttestationDetails.admissionNumber;
                }
            }
        }


        /// <summary>
        /// Maps the document's I-9 list to its localized list name; any value other than ListA,
        /// ListB or ListC gives an empty string.
        /// </summary>
        private string GetDocumentType(I9ListType i9ListType)
        {
            string docType = string.Empty;
            switch (i9ListType)
            {
                case I9ListType.ListA:
                    docType = Localize.GetString("res_cand_i9formDetails_document_ListA");
                    break;

                case I9ListType.ListB:
                    docType = Localize.GetString("res_cand_i9formDetails_document_ListB");
                    break;

                case I9ListType.ListC:
                    docType = Localize.GetString("res_cand_i9formDetails_document_ListC");
                    break;
            }
            return docType;
        }

        /// <summary>
        /// Sends the model kept from the last bind, first marking it as an edit. A successful
        /// response clears the edit state through UndoSaveChanges. A null or unsuccessful response
        /// is returned as it came, with the flags untouched, so the caller can pass it to
        /// ValidateServerResponse.
        /// </summary>
        public async Task<FormVerifySectionOneResponseBusinessModel> SubmitI9FormEditDetailsAsync()
        {
            // Mutates the stored model itself, so IsEdit stays true on that object after the call.
            this.I9FormDetails.IsEdit = true;
            FormVerifySectionOneResponseBusinessModel i9FormSectionOneResponseBusinessModel = new FormVerifySectionOneResponseBusinessModel();
            try
            {
                // Replaces the placeholder instance created above, so a null service result is
                // returned as null.
                i9FormSectionOneResponseBusinessModel = await ProfileService.Instance().SubmitI9VerificationForm(this.I9FormDetails);

                if (i9FormSectionOneResponseBusinessModel != null && i9FormSectionOneResponseBusinessModel.IsSuccess)
                    UndoSaveChanges();
            }
            catch (CandidateDisabledException CandidateDisabledExcep)
            {
                Core.Logger.Log("Rethrown Exception", CandidateDisabledExcep);
                throw;
            }
            catch (Exception exc)
            {
                Core.Logger.Log("Rethrown Exception", exc);
                throw;
            }
 
            return i9FormSectionOneResponseBusinessModel;
        }

        /// <summary>
        /// Clears the local and service edit flags. It also deletes the cached form file through
        /// ClearCacheData and drops the service's in-memory copy. After this,
        /// LoadI9FormDetailsFromBusiness has nothing to bind, and only a server load repopulates
        /// the view.
        /// </summary>
        public void UndoSaveChanges()
        {
            HasEditChanges = false;
            ProfileService.Instance().HasChangesInSectionOneEdit = false;
            ProfileService.Instance().ClearCacheData("I9VerificationFormData.json");
            ProfileService.Instance().I9VerificationFormDetails = null;
        }

        /// <summary>
        /// Returns 0 when there is no response or no validation errors. Otherwise it returns a page
        /// number for the first error whose field appears in one of the Constants input lists:
        /// candidate 1, citizenship 2, preparer 3.
        /// </summary>
        public int ValidateServerResponse(FormVerifySectionOneResponseBusinessModel i9FormSectionOneResponseBusinessModel)
        {
            int i9FormPageType = 0;
            if (i9FormSectionOneResponseBusinessModel != null &&
                    i9FormSectionOneResponseBusinessModel.ValidationErrors != null &&
                        i9FormSectionOneResponseBusinessModel.ValidationErrors.Count > 0)
            {
                // Errors whose field is in none of the lists are skipped, and the loop stops at
                // the first match. For example, [unknownField, aCitizenshipField, aCandidateField]
                // gives 2.
                foreach (var error in i9FormSectionOneResponseBusinessModel.ValidationErrors)
                {
                    var allCandidateErrors = Constants.CandidateInput.Any(Id => Id == error.field);
                    var allCitizenErrors = Constants.CitizenshipInput.Any(Id => Id == error.field);
                    var allPreparerErrors = Constants.PreparerInput.Any(Id => Id == error.field);
                    // When one field is in more than one list, the candidate list wins over
                    // citizenship, and citizenship wins over preparer.
                    if (allCandidateErrors)
                    {
                        i9FormPageType = 1;
                        break;
                    }
                    else if (allCitizenErrors)
                    {
                        i9FormPageType = 2;
                        break;
                    }
                    else if (allPreparerErrors)
                    {
                        i9FormPageType = 3;
                        break;
                    }
                }
            }
            return i9FormPageType;
        }

    }

    /// <summary>
    /// One bindable row of FormI9DetailsVM.Documents; its text is built entirely by ShowDocuments.
    /// </summary>
    public class DocumentDetailsModel : BaseViewModel
    {
        private string documentText;
        public string DocumentText
        {
            get
            {
                return documentText;
            }
            set
            {
                documentText = value;
                OnPropertyChanged("DocumentText");
            }
        }
    }
}
