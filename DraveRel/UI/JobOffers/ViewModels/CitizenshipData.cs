/*
 * Holds one selectable citizenship option for binding. The radio image, the info-text flag and the
 * row height raise change notifications, so a bound view updates when they change. All other
 * properties are plain and aren't pushed to views after they're first read.
 */
using Core.Base;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class CitizenshipData : BaseViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        string radioButtonCheckImage;
        public string RadioButtonCheckImage
        {
            get => radioButtonCheckImage;
            set
            {
                radioButtonCheckImage = value;
                // Raised on every set, even when the new value equals the old one.
                OnPropertyChanged(nameof(RadioButtonCheckImage));
            }
        }
        public string Description { get; set; }
        public string Info { get; set; }
        public string MoreInfoUrl { get; set; }

        public I9WorkFlows I9WorkFlows { get; set; }
        public bool HasFileUpload { get; set; }
        public int RequiredFileCount { get; set; }
        public string RequirementHeader { get; set; }
        public string RequirementSubheader { get; set; }
        bool nonCitizenInfoText;
        public bool NonCitizenInfoText
        {
            get => nonCitizenInfoText;
            set
            {
                nonCitizenInfoText = value;
                OnPropertyChanged(nameof(NonCitizenInfoText));
            }
        }
        /// <summary>
        /// Rows start at 60 until code assigns a different height, which then notifies the view.
        /// </summary>
        double cellRowHeight = 60;
        public double CellRowHeight 
        {
            get => cellRowHeight;
            set
            {
                cellRowHeight = value;
                OnPropertyChanged(nameof(CellRowHeight));
            } 
        }
    }
}
