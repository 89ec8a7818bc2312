// Stand-in for Syncfusion.SfRating.XForms (SfRating, SfRatingSettings, ValueEventArgs, Precision, TooltipPlacement): keeps its value, rounded by Precision and held within 0..ItemCount, and raises ValueChanged; draws nothing.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public enum Precision { Standard, Half, Exact }

    public enum TooltipPlacement { None, TopLeft, BottomRight }

    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(double value) { Value = value; }
        public double Value { get; }
    }

    /// <summary>How rated and unrated items are filled and stroked; kept for a renderer.</summary>
    public class SfRatingSettings
    {
        public Color RatedFill { get; set; }
        public Color RatedStroke { get; set; }
        public double RatedStrokeWidth { get; set; }
        public Color UnRatedFill { get; set; }
        public Color UnRatedStroke { get; set; }
        public double UnRatedStrokeWidth { get; set; }
    }

    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0.0, BindingMode.TwoWay,
            coerceValue: (b, v) => ((SfRating)b).Round((double)v),
            propertyChanged: (b, o, n) => ((SfRating)b).ValueChanged?.Invoke(b, new ValueEventArgs((double)n)));

        public static readonly BindableProperty RatingSettingsProperty = BindableProperty.Create(nameof(RatingSettings), typeof(SfRatingSettings), typeof(SfRating), null);

        public event EventHandler<ValueEventArgs> ValueChanged;

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public SfRatingSettings RatingSettings { get => (SfRatingSettings)GetValue(RatingSettingsProperty); set => SetValue(RatingSettingsProperty, value); }

        public int ItemCount { get; set; } = 5;
        public double ItemSize { get; set; }
        public Precision Precision { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// The tooltip settings are only kept and no tooltip appears here, unlike the Syncfusion
        /// control, which can show the rated value in a tooltip as the user rates.
        /// </summary>
        public Color TooltipBackgroundColor { get; set; }
        public TooltipPlacement TooltipPlacement { get; set; }
        public int TooltipPrecision { get; set; }

        double Round(double value)
        {
            value = Math.Max(0, Math.Min(value, ItemCount));
            switch (Precision)
            {
                case Precision.Standard: return Math.Ceiling(value);
                case Precision.Half: return Math.Ceiling(value * 2) / 2;
                default: return value;
            }
        }
    }
}
