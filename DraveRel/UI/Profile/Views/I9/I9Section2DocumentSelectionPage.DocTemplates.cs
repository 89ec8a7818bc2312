using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentSelectionPage : I9BasePage
    {
        #region Constructor

        /// <summary>
        /// No parameterize constructor
        /// </summary>
        public I9Section2DocumentSelectionPage()
        {
            // Initialized component
            this.InitializeComponent();
        }

        #endregion

        #region Templates

        /// <summary>
        /// Item template of the list A documents
        /// </summary>
        private DataTemplate ListADocTemplate => new DataTemplate(() => this.CreateDocOptionCard("BindingContext.ListADocSelectedCommand"));

        /// <summary>
        /// Item template of the list B documents
        /// </summary>
        private DataTemplate ListBDocTemplate => new DataTemplate(() => this.CreateDocOptionCard("BindingContext.ListBDocSelectedCommand"));

        /// <summary>
        /// Item template of the list C documents
        /// </summary>
        private DataTemplate ListCDocTemplate => new DataTemplate(() => this.CreateDocOptionCard("BindingContext.ListCDocSelectedCommand"));

        /// <summary>
        /// Creates an option card bound to a document title and to the page's selection command
        /// </summary>
        private OptionCardControl CreateDocOptionCard(string commandPath)
        {
            // A new card is built each time the template is used, because each template property
            // returns a new DataTemplate.
            var card = new OptionCardControl();
            // The binding source is the page, not the item, so the path reaches through the page's
            // BindingContext to the page model's command; the card's own BindingContext is the
            // document item.
            card.SetBinding(OptionCardControl.CommandProperty, new Binding(commandPath, source: this));
            // Each card passes its item's EnumValue as the parameter, so one command serves every
            // document in its list.
            card.SetBinding(OptionCardControl.CommandParameterProperty, "EnumValue");
            card.SetBinding(OptionCardControl.TextProperty, "Text");
            return card;
        }

        /// <summary>
        /// Binds the next button to the page model state
        /// </summary>
        private void BindNextButton(VisualElement nextButton)
        {
            // Both states come from the page model through the button's inherited BindingContext,
            // so the page keeps no next-button logic of its own.
            nextButton.SetBinding(VisualElement.IsEnabledProperty, nameof(II9Section2DocumentSelectionPageViewModel.IsNextButtonEnabled));
            nextButton.SetBinding(VisualElement.IsVisibleProperty, nameof(II9Section2DocumentSelectionPageViewModel.IsNextButtonVisible));
        }

        #endregion

    }
}
