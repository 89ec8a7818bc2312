/*
 * Builds the job list's visuals in code. Each list item becomes a side-action cell whose main
 * content is an expanded job tile bound to that item, and whose context content holds a red Delete
 * button carrying the same item. The tiles follow the guaranteed-job list's visibility and width
 * through bindings, and their map, action and tap events go to handlers on this page. A second
 * template, which produces certificate tiles, is added to the page's resources.
 */
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.UI.JobOffers.Views;
using DraveRel.Utilities;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    /// <summary>
    /// Created for displaying all of the job offers visible for the current user
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobMatches : BaseView
    {
        #region Constructors
        /// <summary>
        /// Initializes job offers
        /// </summary>
        public JobMatches()
        {
            // This must run first, because JobOffersList, GuaranteedJobList and JobOffersResources
            // are created from the XAML and would not exist before this call.
            InitializeComponent();
         
            // The factory runs for each cell the list creates, so every tile gets its own bindings
            // and its own subscriptions to this page's handlers.
            JobOffersList.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new SideActionBarCell();


                JobMatchTileExpanded JobMatchTile = new JobMatchTileExpanded()
                {
                    Margin = new Thickness(6),
                    StyleId = "JobMatchTile"
                };

                // These bindings use GuaranteedJobList as their source rather than the item, so
                // every tile reacts when that list is shown, hidden or resized.
                JobMatchTile.SetBinding(JobMatchTileExpanded.GuaranteedJobListVisibleProperty, new Binding("IsVisible", source: GuaranteedJobList));
                JobMatchTile.SetBinding(JobMatchTileExpanded.GuaranteedJobListWidthProperty, new Binding("Width", source: GuaranteedJobList));
                JobMatchTile.HorizontalOptions = LayoutOptions.FillAndExpand;
                JobMatchTile.InnerMargin = new Thickness(0, 0, 10, 0);
                JobMatchTile.SetBinding(JobMatchTileExpanded.IsPassReasonVisibleProperty, new Binding("IsPassReasonVisible"));
                // The "." path hands the whole list item to the tile as its job card model.
                JobMatchTile.SetBinding(JobMatchTileExpanded.JobCardModelProperty, new Binding("."));
                JobMatchTile.OnMapToggle += JobMatchTileExpanded_OnMapToggle;
                JobMatchTile.ActionButton_Clicked += this.ActionButton_Clicked;
                JobMatchTile.Clicked += this.JobCardTapped;
                JobMatchTile.VerticalOptions = LayoutOptions.Start;
                JobMatchTile.SetBinding(WidthRequestProperty, new Binding("JobCardWidht", source: page));

                // This is also a factory, so the context content is built fresh each time the cell
                // asks for it.
                cell.ContextTemplate = new DataTemplate(() =>
                {
                    var stackLayout = new StackLayout()
                    {
                        Margin = new Thickness(0,6),
                        HorizontalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0
                    };
                    var button = new AndroidButton()
                    {
                        Margin = new Thickness(0, 0, 6, 0),
                        BackgroundColor = Color.Red
                    };
                    // Binding to "." puts the row's item on each Delete button, since one Clicked
                    // handler is shared by the buttons of all rows.
                    button.SetBinding(Button.CommandParameterProperty, new Binding("."));
                    button.Clicked += Handle_DeleteClicked;

                    button.CornerRadius = 5;
                    button.FontFamily = "Avenir Next";
                    button.FontSize = FontSizes.Label2Fontsize;
                    button.Text = "Delete";
                    button.TextColor = Color.White;
                    button.WidthRequest = 80;
                    stackLayout.Children.Add(button);
                    return stackLayout;
                });
                cell.Content = JobMatchTile;
                return cell;
            });

            // This template is kept in resources rather than set on a list, and every certificate
            // tile it builds reports its size changes to FullCertificateJobTile_SizeChanged.
            JobOffersResources.Add(new DataTemplate(() =>
            {
                var certificateTile = new FullCertificateJobTile()
                {
                    Margin = new Thickness(0, 0, 0, 25)
                };

                certificateTile.SizeChanged += FullCertificateJobTile_SizeChanged;

                return new ViewCell { View = certificateTile };
            }));
        }

        #endregion
    }
}
