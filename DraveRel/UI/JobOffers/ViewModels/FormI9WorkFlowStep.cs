/*
 * Holds display state for one workflow step. Only the two colour properties notify bound views.
 * Changes to the count, the line visibility and the completed or selected flags made after binding
 * aren't shown.
 */
using Core.Base;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class FormI9WorkFlowStep : BaseViewModel
    {
        public int StepCount { get; set; }
        /// <summary>
        /// These private auto-properties act as backing stores for the public colour properties
        /// below, which add notification.
        /// </summary>
        Xamarin.Forms.Color stepCountColor { get; set; }
        Xamarin.Forms.Color stepBackgroundColor { get; set; }
        public bool RightLineVisible { get; set; }
        public bool IsStepCompleted { get; set; }
        public bool IsStepSelected { get; set; }
        public Xamarin.Forms.Color StepBackgroundColor
        {
            get => stepBackgroundColor;
            set
            {
                stepBackgroundColor = value;
                OnPropertyChanged(nameof(StepBackgroundColor));
            }
        }
        public Xamarin.Forms.Color StepCountColor
        {
            get => stepCountColor;
            set
            {
                stepCountColor = value;
                OnPropertyChanged(nameof(StepCountColor));
            }
        }
    }
}
