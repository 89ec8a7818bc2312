/*
 * Turns a bound ItemsSource into CustomLocationRadioButton children and unchecks the rest when one
 * is checked. Each ItemsSource change rebuilds the buttons and numbers them from 0. Checking a
 * button pushes its number into SelectedIndex, whose change handler re-checks that button. That
 * second pass unchecks the other buttons and raises the group's CheckedChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.CustomControls;
namespace DraveRel.CustomControls
{
    public class BindableLocationRadioGroup : StackLayout
    {
        /// <summary>
        /// Kept parallel to Children: each button is added to both lists in the same order, and its
        /// Id equals its index.
        /// </summary>
        public List<CustomLocationRadioButton> rads;
        public BindableLocationRadioGroup()
        {
            rads = new List<CustomLocationRadioButton>();
        }

        public static BindableProperty ItemsSourceProperty = BindableProperty.Create<BindableLocationRadioGroup, IEnumerable>(o => o.ItemsSource, null, BindingMode.TwoWay, null, OnItemsSourceChanged);
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// OneWayToSource: the control writes the chosen index out to the bound source; a value of
        /// -1 leaves every button as it is.
        /// </summary>
        public static BindableProperty SelectedIndexProperty = BindableProperty.Create<BindableLocationRadioGroup, int>(o => o.SelectedIndex, default, BindingMode.OneWayToSource, null, OnSelectedIndexChanged);
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(BindableLocationRadioGroup), null,BindingMode.OneWayToSource);

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Clears both lists before rebuilding; e.g. items ["A","B","C"] give buttons with Text A,
        /// B, C (from ToString) and Ids 0, 1, 2. A null source leaves the group empty.
        /// </summary>
        static void OnItemsSourceChanged(BindableObject bindable, IEnumerable oldvalue, IEnumerable newvalue)
        {
            var obj = bindable as BindableLocationRadioGroup;

            //remove
            obj.rads.Clear();
            obj.Children.Clear();

            if (newvalue != null)
            {
                int i = 0;
                foreach (var item in newvalue)
                {
                    var rb = new CustomLocationRadioButton();
                    rb.Text = item.ToString(); ;
                    rb.Id = i;
                    rb.CheckedChanged += obj.OnCheckedChanged;
                    obj.rads.Add(rb);
                    obj.Children.Add(rb);
                    i++;
                }
            }


        }

        /// <summary>
        /// Ignores unchecks. Trace: with SelectedIndex 0, checking Id 2 sets SelectedIndex to 2 and
        /// returns. OnSelectedIndexChanged then sets button 2's Checked to true again, which
        /// re-enters here with matching ids. The loop then unchecks every other button and raises
        /// CheckedChanged with 2 once.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs<bool> e)
        {
            if (!e.Value) { return; }
            var currentrb = sender as CustomLocationRadioButton;
            if (SelectedIndex != currentrb.Id) { SelectedIndex = currentrb.Id; return; }

            //uncheck
            foreach (var rb in rads)
            {
                if (!currentrb.Id.Equals(rb.Id))
                {
                    rb.Checked = false;
                }
                else if (CheckedChanged != null)
                {
                    CheckedChanged(sender, rb.Id);
                }
            }
        }


        /// <summary>
        /// Only checks the matching button; unchecking the rest happens when that assignment
        /// re-enters OnCheckedChanged. Xamarin.Forms calls this only when the value actually
        /// changes.
        /// </summary>
        static void OnSelectedIndexChanged(BindableObject bindable, int oldvalue, int newvalue)
        {
            if (newvalue == -1)
                return;

            var obj = bindable as BindableLocationRadioGroup;
            foreach (var rb in obj.rads)
            {
                if (rb.Id == obj.SelectedIndex)
                    rb.Checked = true;
            }
        }


        /// <summary>
        /// Raised with the checked button's Id from inside the loop, after buttons earlier in rads
        /// are unchecked but before later ones are.
        /// </summary>
        public event EventHandler<int> CheckedChanged;

    }
}
