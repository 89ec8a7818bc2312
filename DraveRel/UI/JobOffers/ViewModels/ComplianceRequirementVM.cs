/*
 * Builds the list of compliance requirements shown on a screen. The screen type is fixed when the
 * object is created. GetComplianceDetails then filters the incoming models by that screen type and
 * appends a name-and-description item for each one kept.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Base;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class ComplianceRequirementVM : BaseViewModel
    {
        /// <summary>
        /// Chosen once in the constructor. It decides whether GetComplianceDetails keeps every item
        /// or only medical certificates.
        /// </summary>
        private ComplianceRequirementScreen ShowComplinace;

        public ComplianceRequirementVM(ComplianceRequirementScreen ShowComplinace)
        {
            this.ShowComplinace = ShowComplinace;
            ComplianceList = new ObservableCollection<ComplianceRequirement>();
        }

        /// <summary>
        /// Public backing field. Assigning to it directly skips the change notification that the
        /// property setter raises.
        /// </summary>
        public ObservableCollection<ComplianceRequirement> complianceList;
        public ObservableCollection<ComplianceRequirement> ComplianceList
        {
            get
            {
                return complianceList;
            }
            set
            {
                // Notification only fires when a different collection instance is assigned. Adding
                // to the existing collection notifies through the collection itself.
                if (complianceList != value)
                {
                    complianceList = value;
                    OnPropertyChanged("ComplianceList");
                }
            }
        } 

        /// <summary>
        /// A null list is ignored. Items are appended without clearing, so calling this twice with
        /// the same list adds duplicates. For example, with three models where one is a
        /// MedicalCertificate, the JobOffer screen adds three items and any other screen adds one.
        /// </summary>
        public void GetComplianceDetails(List<ComplianceModel> complianceDetailList)
        {
            if (complianceDetailList != null)
            {
                foreach (ComplianceModel item in complianceDetailList)
                {
                    if (ShowComplinace == ComplianceRequirementScreen.JobOffer)
                    {
                        ComplianceList.Add(CreateTemplateItem(item));
                    }
                    else if (item.TagType == TagTypes.MedicalCertificate)
                    {
                        ComplianceList.Add(CreateTemplateItem(item));
                    }
                }
            }
        }

        /// <summary>
        /// Copies only the name and description. All other fields of the model are dropped.
        /// </summary>
        private ComplianceRequirement CreateTemplateItem(ComplianceModel mComplianceModel)
        {
            ComplianceRequirement obj = new ComplianceRequirement
            {
                ComplianceName = mComplianceModel.ComplianceName,
                ComplianceDescription = mComplianceModel.ComplianceDescription

            };
            return obj;
        }
    }
}
