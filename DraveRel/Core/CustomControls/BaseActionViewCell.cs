using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A list cell whose Content can be slid aside to uncover actions built from ContextTemplate
    /// (with the cell's item as their binding context); the sliding is the renderer's.
    /// </summary>
    public class BaseActionViewCell : ViewCell
    {
        public static readonly BindableProperty ContextTemplateProperty =
            BindableProperty.Create(nameof(ContextTemplate), typeof(DataTemplate), typeof(BaseActionViewCell), default(DataTemplate),
                propertyChanged: (b, o, n) => ((BaseActionViewCell)b).Build());

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(BaseActionViewCell), default(View),
                propertyChanged: (b, o, n) => ((BaseActionViewCell)b).Build());

        public DataTemplate ContextTemplate { get => (DataTemplate)GetValue(ContextTemplateProperty); set => SetValue(ContextTemplateProperty, value); }

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        /// <summary>
        /// The actions built from ContextTemplate, kept hidden behind the content.
        /// </summary>
        public View ContextView { get; private set; }

        private void Build()
        {
            ContextView = ContextTemplate?.CreateContent() as View;
            var grid = new Grid();
            if (ContextView != null)
            {
                ContextView.IsVisible = false;
                grid.Children.Add(ContextView);
            }
            if (Content != null) grid.Children.Add(Content);
            View = grid;
        }
    }
}
