/*
 * Picks a template for each list item: job cards flagged as message tiles get the info tile, while
 * other job cards and support content items get the collapsed or expanded template according to
 * their expanded flag.
 */
using DraveRel.UI.CandidateSettings.ViewModels;
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public class JobCardTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CollapsedTemplate { get; set; }
        public DataTemplate ExpandedTemplate { get; set; }
        public DataTemplate InfoTileTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is JobCardModel jModel)
            {
                if (jModel.IsMessageTile)
                    return InfoTileTemplate;
                if (!jModel.IsItemExpanded)
                    return CollapsedTemplate;
                return ExpandedTemplate;
            }
            else if (item is SupportContentViewModel sModel)
            {
                if (!sModel.Expanded)
                    return CollapsedTemplate;
                return ExpandedTemplate;
            }
            // Any other item type gets no template.
            return null;
        }
    }
}
