/*
 * Builds a collapsible section. A header row (label plus edit button) sits over a host view filled
 * from ItemTemplate. The private _isExpanded flag starts false, so the section begins collapsed.
 * Each tap on the header label flips the flag and calls UpdateExpanded, which shows or hides the
 * content and sets the section's height; a CollapsedHeight change also reruns it. The edit
 * button's visibility, command and parameter are pushed in from their bindable properties' change
 * callbacks.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A titled review section of the I-9 review pages: the header shows HeaderText and, when
    /// IsEditAvailable, an edit button that runs EditSectionCommand with
    /// EditSectionCommandParameter; a tap on the header expands or collapses the content built from
    /// ItemTemplate. Collapsed, the section keeps CollapsedHeight.
    /// </summary>
    public class I9ExpandingContainerControl : ContentView
    {
        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(I9ExpandingContainerControl), null,
                propertyChanged: (bindable, _, value) => ((I9ExpandingContainerControl)bindable)._header.Text = (string)value);

        /// <summary>
        /// The default -1 is the Xamarin.Forms "no size request" value. A collapsed section with no
        /// CollapsedHeight set therefore just sizes to its header row.
        /// </summary>
        public static readonly BindableProperty CollapsedHeightProperty =
            BindableProperty.Create(nameof(CollapsedHeight), typeof(double), typeof(I9ExpandingContainerControl), -1d,
                propertyChanged: (bindable, _, __) => ((I9ExpandingContainerControl)bindable).UpdateExpanded());

        /// <summary>
        /// The default is true, but the callback fires only on a change. The button starts visible
        /// on its own and is hidden only when false is assigned.
        /// </summary>
        public static readonly BindableProperty IsEditAvailableProperty =
            BindableProperty.Create(nameof(IsEditAvailable), typeof(bool), typeof(I9ExpandingContainerControl), true,
                propertyChanged: (bindable, _, value) => ((I9ExpandingContainerControl)bindable)._editButton.IsVisible = (bool)value);

        public static readonly BindableProperty EditSectionCommandProperty =
            BindableProperty.Create(nameof(EditSectionCommand), typeof(ICommand), typeof(I9ExpandingContainerControl), null,
                propertyChanged: (bindable, _, value) => ((I9ExpandingContainerControl)bindable)._editButton.Command = (ICommand)value);

        /// <summary>
        /// Passed with EditSectionCommand when the edit button runs it. This lets one command serve
        /// several sections.
        /// </summary>
        public static readonly BindableProperty EditSectionCommandParameterProperty =
            BindableProperty.Create(nameof(EditSectionCommandParameter), typeof(object), typeof(I9ExpandingContainerControl), null,
                propertyChanged: (bindable, _, value) => ((I9ExpandingContainerControl)bindable)._editButton.CommandParameter = value);

        /// <summary>
        /// The content is rebuilt as soon as the template changes, even while the section is
        /// collapsed. The new view stays hidden until the section is expanded.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(I9ExpandingContainerControl), null,
                propertyChanged: (bindable, _, __) => ((I9ExpandingContainerControl)bindable).LoadItem());

        private readonly Label _header = new Label();
        private readonly Button _editButton = new Button { Text = "Edit" };
        private readonly ContentView _item = new ContentView();
        /// <summary>
        /// This flag is not bindable. Outside code cannot expand the section; only a tap on the
        /// header can.
        /// </summary>
        private bool _isExpanded;

        public I9ExpandingContainerControl()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // The flag is flipped before UpdateExpanded reads it, so each tap moves to the
                // opposite state.
                _isExpanded = !_isExpanded;
                UpdateExpanded();
            };
            // Only the header label takes the tap. A press on the edit button runs its command
            // without toggling the section.
            _header.GestureRecognizers.Add(tap);
            Content = new StackLayout { Children = { new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _header, _editButton } }, _item } };
            // Applies the collapsed state at construction, so _item starts hidden and the -1
            // default height is requested.
            UpdateExpanded();
        }

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public double CollapsedHeight
        {
            get => (double)GetValue(CollapsedHeightProperty);
            set => SetValue(CollapsedHeightProperty, value);
        }

        public bool IsEditAvailable
        {
            get => (bool)GetValue(IsEditAvailableProperty);
            set => SetValue(IsEditAvailableProperty, value);
        }

        public ICommand EditSectionCommand
        {
            get => (ICommand)GetValue(EditSectionCommandProperty);
            set => SetValue(EditSectionCommandProperty, value);
        }

        public object EditSectionCommandParameter
        {
            get => GetValue(EditSectionCommandParameterProperty);
            set => SetValue(EditSectionCommandParameterProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        private void LoadItem()
        {
            try
            {
                // CreateContent returns an object. A template whose root is not a View (a cell,
                // for example) becomes null through "as", as does a missing template, and the
                // section then shows nothing.
                _item.Content = ItemTemplate?.CreateContent() as View;
            }
            catch (System.InvalidOperationException)
            {
                // An empty <DataTemplate> in XAML has nothing to load: the section shows no content.
                _item.Content = null;
            }
        }

        private void UpdateExpanded()
        {
            _item.IsVisible = _isExpanded;
            // Expanded, -1 lets the section size to its content. Collapsed, CollapsedHeight
            // applies: for example, 60 keeps the section 60 units high with its content hidden.
            HeightRequest = _isExpanded ? -1 : CollapsedHeight;
        }
    }
}
