/*
 * Picks one of two templates for each ListView row from the position of that row's RewardDetails
 * item in the list's source.
 */
using System;
using System.Linq;
using DraveRel.Candidate.ServiceModels;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.TemplateSelector
{
    public class RewardsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EvenTemplate { get; set; }
        public DataTemplate OddTemplate { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var items = ((ListView)container).ItemsSource.Cast<RewardDetails>().Select(x => x).ToList();
            // Index 1 returns EvenTemplate and index 0 OddTemplate; an item not found gives -1,
            // which also returns EvenTemplate.
            if (items.IndexOf((item as RewardDetails)) % 2 != 0)
                return EvenTemplate;
            else
                return OddTemplate;
        }

    }
}
