using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.TemplateSelectors
{
    /// <summary>
    /// The "Other" reason gets the row with a text box; every other reason a plain row.
    /// </summary>
    public class CancellationReasonTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RegularTemplate { get; set; }
        public DataTemplate TextBoxTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as CancellationReasonItem)?.code == CancellationPopupVM.OtherReasonCode ? TextBoxTemplate : RegularTemplate;
        }
    }
}
