/*
 * Serves each string as a static property that passes a fixed key to one shared ResourceManager,
 * created on first use from the resources embedded in this assembly. Nothing is cached per string:
 * every read asks the manager again. The manager picks the set for the current thread's UI culture
 * and falls back to the neutral set, so a culture change takes effect on the next read. A key
 * missing from every set gives null, not an exception.
 */
using System.Resources;

namespace DraveRel {
    /// <summary>
    /// The I-9 form's and profile photo's strings (Localization/AppResources.resx), read as
    /// properties from pages in DraveRel.UI and DraveRel.Candidate.
    /// </summary>
    public class AppResources {
        
        /// <summary>
        /// Null until the ResourceManager property is first read; shared by every property below.
        /// </summary>
        private static ResourceManager resourceMan;
        
        private static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The base name is the namespace, folder and file name of the embedded resx.
                    // If they stop matching, every lookup throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("DraveRel.Localization.AppResources", typeof(AppResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Keys are matched exactly and case-sensitively, so the resx entry must keep this
        /// spelling, including Calender.
        /// </summary>
        public static string CAND_GeneralInformationCalenderLabel {
            get {
                return ResourceManager.GetString("CAND_GeneralInformationCalenderLabel");
            }
        }

        public static string CAND_GeneralInformationDateInvalidLabel {
            get {
                return ResourceManager.GetString("CAND_GeneralInformationDateInvalidLabel");
            }
        }

        /// <summary>
        /// The lower-case prefix differs from its neighbours; the key must still match the resx
        /// entry character for character.
        /// </summary>
        public static string cand_i9verificationForm_noTime {
            get {
                return ResourceManager.GetString("cand_i9verificationForm_noTime");
            }
        }

        public static string candi_CampaignTermsCalendarStartLabel {
            get {
                return ResourceManager.GetString("candi_CampaignTermsCalendarStartLabel");
            }
        }

        public static string EmploymentPaperworksComplianceResource {
            get {
                return ResourceManager.GetString("EmploymentPaperworksComplianceResource");
            }
        }

        /// <summary>
        /// Returns null when the resx lacks this key, and a bound Label then shows empty text.
        /// </summary>
        public static string KeyAttachmentSizeValidationMessage {
            get {
                return ResourceManager.GetString("KeyAttachmentSizeValidationMessage");
            }
        }

        public static string KeyAttachmentType {
            get {
                return ResourceManager.GetString("KeyAttachmentType");
            }
        }

        /// <summary>
        /// The four preparer and translator labels are separate keys, so each variant is translated
        /// on its own.
        /// </summary>
        public static string KeyI9PreparerAndOrTranslatorEmployeeLabel {
            get {
                return ResourceManager.GetString("KeyI9PreparerAndOrTranslatorEmployeeLabel");
            }
        }

        public static string KeyI9PreparerAndOrTranslatorPreparerLabel {
            get {
                return ResourceManager.GetString("KeyI9PreparerAndOrTranslatorPreparerLabel");
            }
        }

        public static string KeyI9PreparerAndOrTranslatorPreparerTranslatorLabel {
            get {
                return ResourceManager.GetString("KeyI9PreparerAndOrTranslatorPreparerTranslatorLabel");
            }
        }

        public static string KeyI9PreparerAndOrTranslatorTranslatorLabel {
            get {
                return ResourceManager.GetString("KeyI9PreparerAndOrTranslatorTranslatorLabel");
            }
        }

        /// <summary>
        /// The KeyPage_ properties differ only in their key; adding one means adding the resx entry
        /// and a property like these.
        /// </summary>
        public static string KeyPage_AgentDetails {
            get {
                return ResourceManager.GetString("KeyPage_AgentDetails");
            }
        }

        public static string KeyPage_Attestation {
            get {
                return ResourceManager.GetString("KeyPage_Attestation");
            }
        }

        public static string KeyPage_Document {
            get {
                return ResourceManager.GetString("KeyPage_Document");
            }
        }

        public static string KeyPage_Personal {
            get {
                return ResourceManager.GetString("KeyPage_Personal");
            }
        }

        public static string KeyPage_Preparer {
            get {
                return ResourceManager.GetString("KeyPage_Preparer");
            }
        }

        public static string KeyPage_PreparerAgentDetails {
            get {
                return ResourceManager.GetString("KeyPage_PreparerAgentDetails");
            }
        }

        public static string KeyPage_UploadDocument {
            get {
                return ResourceManager.GetString("KeyPage_UploadDocument");
            }
        }

        public static string KeySelection {
            get {
                return ResourceManager.GetString("KeySelection");
            }
        }

        /// <summary>
        /// Read at the moment the property is called, so text captured earlier keeps the language
        /// it was read in.
        /// </summary>
        public static string TextCancel {
            get {
                return ResourceManager.GetString("TextCancel");
            }
        }

        public static string TextFromCamera {
            get {
                return ResourceManager.GetString("TextFromCamera");
            }
        }

        public static string TextSelectFromGallery {
            get {
                return ResourceManager.GetString("TextSelectFromGallery");
            }
        }

        /// <summary>
        /// Like every property here it is static, so nothing needs an instance of the class.
        /// </summary>
        public static string YouCanAddImagesUsingCameraOrFromGallery {
            get {
                return ResourceManager.GetString("YouCanAddImagesUsingCameraOrFromGallery");
            }
        }
    }
}
