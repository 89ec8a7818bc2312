/*
 * Holds one certificate requirement's data for binding, filled from a Tags record through Init.
 * Init copies the tag's fields into properties and derives UploadState from the numeric status.
 * The status is first turned into a CertificationBoxWorkflowStatus and then passed to a converter
 * that yields the upload state the UI shows.
 */
using DraveRel.Converter;
using DraveRel.Core;
using DraveRel.Core.Base;
using DraveRel.Enums;
using static DraveRel.ServiceModels.CandidateJobOffersResponse;
using DraveRel.Utilities;
using System.Collections.Generic;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class CertificateUploadViewModel : BindableBase
    {
        string _definitionId;
        int _status;
        int _type;
        string _tagName;
        IList<Step> _steps = new List<Step>();
        object _details;
        CertificateUploadStateEnum _uploadState;

        public string DefinitionId
        {
            get { return _definitionId; }
            set { SetProperty(ref _definitionId, value); }
        }
        public int Status
        {
            get { return _status; }
            set { SetProperty(ref _status, value); }
        }

        public int Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        public string TagName
        {
            get { return _tagName; }
            set { SetProperty(ref _tagName, value); }
        }

        public IList<Step> Steps
        {
            get { return _steps; }
            set { SetProperty(ref _steps, value); }
        }

        public object Details
        {
            get { return _details; }
            set
            {
                SetProperty(ref _details, value);
            }
        }
        public CertificateUploadStateEnum UploadState
        {
            get { return _uploadState; }
            set { SetProperty(ref _uploadState, value); }
        }

        /// <summary>
        /// Returns the same instance so callers can chain it after construction. A null tag leaves
        /// every property untouched. Steps takes the tag's list reference as it is, so a null Steps
        /// on the tag replaces the empty default list with null.
        /// </summary>
        public CertificateUploadViewModel Init(Tags tag)
        {
            if (tag == null) return this; 
            DefinitionId = tag.DefinitionId;
            Status = tag.Status;
            Type = tag.Type;
            TagName = tag.TagName;
            Steps = tag.Steps;
            Details = tag.Details;
            // Derived from tag.Status directly, so it always matches the Status value set above.
            UploadState = ConvertToCertificateUploadStateEnum(tag.Status);
            return this;
        }

        /// <summary>
        /// Goes from int to enum to upload state in two steps. If the int conversion throws, the
        /// exception is logged as a warning and the default enum value is passed to the converter
        /// instead.
        /// </summary>
        CertificateUploadStateEnum ConvertToCertificateUploadStateEnum(int certificateStatus)
        {
            CertificationBoxWorkflowStatus status = default(CertificationBoxWorkflowStatus);
            try
            {
                status = (CertificationBoxWorkflowStatus)System.Enum.ToObject(typeof(CertificationBoxWorkflowStatus), certificateStatus);
            }
            catch (System.Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Warning, ErrorInducedIn.Application);

            }
            return new CertificationBoxWorkflowStatusToCertificateUploadStateEnumConverter().Convert(status);
        }
    }
}
