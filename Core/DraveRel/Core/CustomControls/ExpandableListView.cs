/*
 * A ListView subclass that adds two events, one asking subscribers to reload rows and one asking
 * them to scroll to an index. The events are raised through public methods, so code holding the
 * list does not need to know who listens. It also carries two bindable flags, for selection and
 * for showing the scrollbar, both defaulting to true.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class ExpandableListView : ListView
    {
        public ExpandableListView()
        {
        }
        /// <summary>
        /// The caching strategy is handed to the base ListView, which only accepts it at
        /// construction.
        /// </summary>
        public ExpandableListView(ListViewCachingStrategy listviewCachingStartegy)
            : base(listviewCachingStartegy)
        {
        }

        public event EventHandler ReloadRowsForTableview;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void ReloadRowsForExpandableTable()
        {
            if (ReloadRowsForTableview != null)
                ReloadRowsForTableview(this, EventArgs.Empty);
        }
        /// <summary>
        /// The registered name matches the CLR property's spelling, so change notifications for
        /// this property carry "SelctionEnable".
        /// </summary>
        public static readonly BindableProperty SelectionProperty = BindableProperty.Create(propertyName: "SelctionEnable", returnType: typeof(bool), declaringType: typeof(ExpandableListView), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);
        public bool SelctionEnable
        {
            get { return (bool)GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        public event EventHandler<int> ScrollToSelectedIndexForListView;
        /// <summary>
        /// The index is passed to subscribers as is, with no range check.
        /// </summary>
        public void ScrollToSelectedIndexBottom(int index)
        {
            if (ScrollToSelectedIndexForListView != null)
                ScrollToSelectedIndexForListView(this, index);
        }

        public static readonly BindableProperty ShowScrollbarProperty = BindableProperty.Create(propertyName: "ShowScrollbar", returnType: typeof(bool), declaringType: typeof(ExpandableListView), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);
        public bool ShowScrollbar
        {
            get { return (bool)GetValue(ShowScrollbarProperty); }
            set { SetValue(ShowScrollbarProperty, value); }
        }
    }
}
