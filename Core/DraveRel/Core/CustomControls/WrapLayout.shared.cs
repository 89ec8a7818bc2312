/*
 * Arranges child views in rows that wrap when the next child would run past the available width.
 * ComputeNativeLayout measures each child and builds rows of rectangles. OnMeasure sums those rows
 * into a desired size. LayoutChildren goes through ComputeLayout, which shifts rows for Center or
 * End alignment and flattens them back into child order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Helpers;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class WrapLayout : Layout<View>
    {
        /// <summary>
        /// Changing either spacing property calls OnSpacingChanged, which invalidates the measure
        /// so the rows are rebuilt.
        /// </summary>
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(
            propertyName: nameof(ItemSpacing),
            returnType: typeof(double),
            declaringType: typeof(WrapLayout),
            defaultValue: default(double),
            propertyChanged: OnSpacingChanged);

        public double ItemSpacing
        {
            get => (double)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(
            propertyName: nameof(RowSpacing),
            returnType: typeof(double),
            declaringType: typeof(WrapLayout),
            defaultValue: default(double),
            propertyChanged: OnSpacingChanged);

        public double RowSpacing
        {
            get => (double)GetValue(RowSpacingProperty);
            set => SetValue(RowSpacingProperty, value);
        }

        /// <summary>
        /// Center and End shift each row; any other value leaves the rows at the left edge.
        /// </summary>
        public static BindableProperty AlignmentProperty =
   BindableProperty.Create("Alignment", typeof(LayoutAlignment), typeof(WrapLayout), LayoutAlignment.Center);

        public LayoutAlignment Alignment
        {
            get { return (LayoutAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }

        private static void OnSpacingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((WrapLayout)bindable).InvalidateMeasure();
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var layout = ComputeLayout(width, height);
            var childIndex = 0;

            if (layout != null && layout.Count() > 0)
            {
                foreach (var r in layout)
                {
                    // The n-th rectangle belongs to the n-th child, because ComputeNativeLayout
                    // visits Children in order and SelectMany keeps that order.
                    var child = Children[childIndex];
                    childIndex++;
                    LayoutChildIntoBoundingRegion(child, r);
                }
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var nativeRows = ComputeNativeLayout(widthConstraint, heightConstraint);

            var size = new Size();

            if (nativeRows != null && nativeRows.Count > 0)
            {
                foreach (var row in nativeRows)
                {
                    // RowSpacing is added after every row, including the last. For row heights 20
                    // and 30 with spacing 5, the height is 60.
                    size.Height += row.Height + RowSpacing;
                }
            }

            // The first row's Width stays 0 until a second item joins it, so a one-item row uses
            // that item's own width. With no children, the only row is empty and gives 0.
            size.Width = nativeRows.Max(r => r.Count > 1 ? r.Width : (r.Count > 0 ? r[0].Width : 0));

            return new SizeRequest(size);
        }

        private IEnumerable<Rectangle> ComputeLayout(double widthConstraint, double heightConstraint)
        {
            var nativeRows = ComputeNativeLayout(widthConstraint, heightConstraint);

            if (Alignment == LayoutAlignment.End)
            {
                RightLayout(nativeRows, widthConstraint, heightConstraint);
            }
            else if (Alignment == LayoutAlignment.Center)
            {
                CenterLayout(nativeRows, widthConstraint, heightConstraint);
            }

            return nativeRows.SelectMany(s => s);
        }

        private List<Row> ComputeNativeLayout(double widthConstraint, double heightConstraint)
        {
            var nativeRows = new List<Row>();
            var row = new Row();
            nativeRows.Add(row);
            var itemSpacing = ItemSpacing;
            var y = 0d;

            foreach (var child in Children)
            {
                // Children are measured with no limits, so each keeps its full requested size and
                // is never shrunk to fit a row.
                var measure = child.Measure(double.PositiveInfinity, double.PositiveInfinity);

                // Only the very first child reaches this branch, because later rows are created
                // already holding an item. That child is never wrapped, and row.Width is not set
                // here.
                if (row.Count == 0)
                {
                    row.Add(new Rectangle(0, y, measure.Request.Width, measure.Request.Height));
                    row.Height = measure.Request.Height;
                }
                else
                {
                    var previousRect = row[row.Count - 1];
                    var x = previousRect.Right + itemSpacing;
                    var width = measure.Request.Width;
                    var height = measure.Request.Height;
                    // Example: with width 100, spacing 10 and a previous right edge of 60, a
                    // 40-wide child would end at 110, so it starts a new row. With an infinite
                    // constraint, nothing wraps.
                    if (x + width > widthConstraint)
                    {
                        y += row.Height + RowSpacing;

                        row = new Row();
                        nativeRows.Add(row);
                        x = 0;
                    }

                    row.Add(new Rectangle(x, y, width, height));
                    // Width is the right edge of the last item, and the alignment helpers use it
                    // as the row's content width.
                    row.Width = x + width;
                    row.Height = Math.Max(row.Height, height);
                }
            }

            return nativeRows;
        }

        private void CenterLayout(List<Row> layout, double widthConstraint, double heightConstraint)
        {
            if (layout != null && layout.Count > 0)
            {
                foreach (var l in layout)
                {
                    if (l.Count == 0)
                        continue;

                    // The offset is half the leftover space: a width of 300 and a row width of 200
                    // give x += 50.
                    double x = (l.Count > 1) ? (widthConstraint - l.Width) / 2 : (widthConstraint - l[0].Width) / 2;

                    for (int i = 0; i < l.Count; i++)
                    {
                        var r = l[i];
                        r.X += x;
                        r.Height = l.Height;
                        // Rectangle is a struct, so the changed copy must be written back into the
                        // row. Setting Height stretches every item to the row's tallest.
                        l[i] = r;
                    }
                }
            }
        }

        private void RightLayout(List<Row> layout, double widthConstraint, double heightConstraint)
        {
            foreach (var l in layout)
            {
                if (l.Count == 0)
                    continue;

                // All leftover space goes on the left: a width of 300 and a row width of 200 give
                // x += 100.
                double x = (l.Count > 1) ? widthConstraint - l.Width : widthConstraint - l[0].Width;

                for (int i = 0; i < l.Count; i++)
                {
                    var r = l[i];
                    r.X += x;
                    r.Height = l.Height;
                    l[i] = r;
                }
            }
        }

        protected override void InvalidateLayout()
        {
            base.InvalidateLayout();
        }

        protected override void OnChildMeasureInvalidated()
        {
            base.OnChildMeasureInvalidated();
        }
    }

    /// <summary>
    /// A row of placed rectangles, plus the row's content width and the height of its tallest item.
    /// </summary>
    internal class Row : List<Rectangle>
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
