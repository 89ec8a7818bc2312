/*
 * Lists an offer's shifts as one Label per shift, stacked vertically, with the row equal to
 * SelectedShift coloured ScheduleColor. Setting ShiftList, SelectedShift or ScheduleColor rebuilds
 * every row. A tap raises OnShiftTapped with its shift but does not change SelectedShift, so the
 * handler must set it to move the highlight.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.Models;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The dates and times of an offer's shifts, one tappable row each; the SelectedShift row is
    /// drawn in ScheduleColor. A tap raises OnShiftTapped with that shift.
    /// </summary>
    public class ShiftDateListView : StackLayout
    {
        public static readonly BindableProperty ShiftListProperty =
            BindableProperty.Create(nameof(ShiftList), typeof(IEnumerable<Shift>), typeof(ShiftDateListView), default(IEnumerable<Shift>),
                propertyChanged: (b, o, n) => ((ShiftDateListView)b).Rebuild());

        public static readonly BindableProperty SelectedShiftProperty =
            BindableProperty.Create(nameof(SelectedShift), typeof(Shift), typeof(ShiftDateListView), default(Shift),
                propertyChanged: (b, o, n) => ((ShiftDateListView)b).Rebuild());

        public static readonly BindableProperty ScheduleColorProperty =
            BindableProperty.Create(nameof(ScheduleColor), typeof(Color), typeof(ShiftDateListView), Color.Default,
                propertyChanged: (b, o, n) => ((ShiftDateListView)b).Rebuild());

        public event EventHandler<Shift> OnShiftTapped;

        public IEnumerable<Shift> ShiftList { get => (IEnumerable<Shift>)GetValue(ShiftListProperty); set => SetValue(ShiftListProperty, value); }

        public Shift SelectedShift { get => (Shift)GetValue(SelectedShiftProperty); set => SetValue(SelectedShiftProperty, value); }

        public Color ScheduleColor { get => (Color)GetValue(ScheduleColorProperty); set => SetValue(ScheduleColorProperty, value); }

        public string ScheduleText { get; set; }

        private void Rebuild()
        {
            Children.Clear();
            // With a null list, the view is left empty.
            if (ShiftList == null) return;

            foreach (var shift in ShiftList)
            {
                var row = new Label
                {
                    Text = $"{shift.FromTime:ddd, MMM d}  {shift.FromTime:h:mm tt} - {shift.ToTime:h:mm tt}",
                    TextColor = shift == SelectedShift ? ScheduleColor : Color.Default
                };
                var tap = new TapGestureRecognizer();
                // Each foreach iteration has its own shift variable, so every row's handler
                // reports its own shift and not the last one.
                tap.Tapped += (sender, e) => OnShiftTapped?.Invoke(this, shift);
                row.GestureRecognizers.Add(tap);
                Children.Add(row);
            }
        }
    }
}
