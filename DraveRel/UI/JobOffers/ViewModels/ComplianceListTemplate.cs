/*
 * A flat row model for one entry in a compliance list. It pairs identity and category fields with
 * ready-made display values (colors, border width, visibility and enabled flags), so a list item
 * template can bind to them without further conversion.
 */
using System.Collections.Generic;
using DraveRel.Models;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class ComplianceListTemplate
    {
        public string TagId { get; set; }
        public ProgressImage ProgressImage { get; set; }
        public string ComplianceHeading { get; set; }
        public string ComplianceStatus { get; set; }
        public bool IsNextVisible { get; set; }
        /// <summary>
        /// These are Xamarin.Forms Color values, so a view can bind them directly.
        /// </summary>
        public Color BoxColor { get; set; }
        public Color ComplianceHeadingColor { get; set; }
        public Color ComplianceStatusColor { get; set; }
        public int StatusBoxBorderWidth { get; set; }
        public bool IsEnabled { get; set; }
        public int Priority { get; set; }
        public TagTypes TagType { get; set; }
        public string Provider { get; set; }
        public CategoryType Category { get; set; }
        public string Code { get; set; }
        public Utilities.BackgroundCheckStatus BackgroundCheckStatus { get; set; }
        /// <summary>
        ///  Compliance work flow steps
        /// </summary>
        public List<Candidate.Models.ComplianceWorkFlowStep> WorkFlowSteps { get; set; }
        public CandidateComplianceStatus Status { get; set; }
    }
}
