using System;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
    /// <summary>
    /// View Class that displays information about when the email has been sent.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailSentView : BackgroundCheckTutorialView
    {
        /// <summary>
        /// Event called when the help link is tapped.
        /// </summary>
        public EventHandler OnHelpTapped;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailSentView"/> class.
        /// </summary>
        public EmailSentView()
        {
            // Builds the controls and styles declared in the XAML; it has to run before anything
            // below that reads or changes them.
            InitializeComponent();

            // The styles read BigFont, MediumFont and BtnFont as dynamic resources, so values set
            // after InitializeComponent still reach the labels and button.
            SetDefaultFonts();

            // To be able to support dynamic bindings of every kind.
            BindingContext = this;
        }

        /// <summary>
        /// Handle tapping the help link.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">Arguments of this event.</param>
        private void Help_Tapped(object sender, EventArgs e) => OnHelpTapped?.Invoke(this, e);
    }
}
