/*
 * Picker driven by a bindable ItemsSource and SelectedItem. Items are rebuilt as strings from the
 * source's non-null elements. Selection is kept in sync both ways: index changes set SelectedItem
 * to the chosen string, and SelectedItem changes look up that string's index. Because of this
 * round trip, SelectedItem ends up holding the display string, not the original source object.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public class MyPicker : Picker
	{
		/// <summary>
		/// Without this subscription, user choices would never reach SelectedItem.
		/// </summary>
		public MyPicker()
		{
			SelectedIndexChanged += (sender, e) => OnSelectedIndexChanged(sender, e);
		}

		public static BindableProperty ItemsSourceProperty = BindableProperty.Create<MyPicker, IEnumerable>(o => o.ItemsSource, default(IEnumerable), BindingMode.OneWay, null, OnItemsSourceChanged);
		
		public static BindableProperty SelectedItemProperty = BindableProperty.Create<MyPicker, object>(o => o.SelectedItem, default(object), BindingMode.OneWay, null, OnSelectedItemChanged);

		public static BindableProperty IsClearItemProperty =
		BindableProperty.Create(
			propertyName: "IsClearItem",
			returnType: typeof(bool),
			declaringType: typeof(MyPicker),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay);

		public bool IsClearItem
		{
			get
			{
				return (bool)GetValue(IsClearItemProperty);
			}
			set
			{
				SetValue(IsClearItemProperty, value);
			}
		}
		public IEnumerable ItemsSource
		{
			get
			{
				return (IEnumerable)GetValue(ItemsSourceProperty);
			}
			set
			{
				SetValue(ItemsSourceProperty, value);
			}
		}
		public object SelectedItem
		{
			get
			{
				return GetValue(SelectedItemProperty);
			}
			set
			{
				SetValue(SelectedItemProperty, value);
			}
		}

		private static void OnItemsSourceChanged(BindableObject bindable, IEnumerable oldvalue, IEnumerable newvalue)
		{
			var picker = bindable as MyPicker;
			// When Items is not empty, IsClearItem decides whether the old entries are cleared
			// directly or removed one at a time.
			if (picker != null && picker.Items.Any())
				if(picker.IsClearItem)
					picker.Items.Clear();
				else
					for (int i = picker.Items.Count - 1; i >= 0; i--)
						picker.Items.RemoveAt(i);

			if (newvalue == null)
				return;

			// Null elements are skipped and the rest are stored by ToString(). For example, [1,
			// null, 3] yields Items "1" and "3".
			foreach (var item in newvalue)
			{
				if (item == null)
					continue;

				picker.Items.Add(item.ToString());
			}
		}

		/// <summary>
		/// Any index outside the list, such as -1 for no selection, sets SelectedItem to null.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, System.EventArgs eventArgs)
		{
			if (SelectedIndex < 0 || SelectedIndex > Items.Count - 1)
				SelectedItem = null;
			else
				SelectedItem = Items[SelectedIndex];
		}

		/// <summary>
		/// A null SelectedItem leaves the current index unchanged. A value whose string is not in
		/// Items gives IndexOf -1, which clears the selection. For example, setting 3 against Items
		/// "1","3" selects index 1, and the index handler then replaces SelectedItem with "3".
		/// </summary>
		private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var picker = bindable as MyPicker;

			if (newvalue == null)
				return;

			picker.SelectedIndex = picker.Items.IndexOf(newvalue.ToString());
		}
	}
}
