/*
 * Builds the layout's children from a bound item collection, making one view per item from
 * ItemTemplate's ViewCell and binding it to that item. Setting ItemsSource or ItemTemplate clears
 * and rebuilds all children. When FillWithRightMargin is "AppSurveyPage", each view gets a fixed
 * basis and a small right margin, except the last view.
 */
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CustomFlexLayout : FlexLayout
    {
		/// <summary>
		/// Set just before the final item's view is built so HandleForFillWithRightMargin can give
		/// that view no margin.
		/// </summary>
		bool isLastItem = false;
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

		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource",
			typeof(IEnumerable), typeof(CustomFlexLayout), null, BindingMode.TwoWay, null, OnItemsSourceChanged, null, null, null);

		private static void OnItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var compareView = bindable as CustomFlexLayout;

			if (compareView != null)
			{
				var items = (IEnumerable)newvalue;
				compareView.ItemsSource = items;
				// Each new collection rebuilds every child from scratch, so earlier views are
				// discarded.
				compareView.Intialize();
			}
		}

		public DataTemplate ItemTemplate
		{
			get
			{
				return (DataTemplate)GetValue(ItemTemplateProperty);
			}
			set
			{
				SetValue(ItemTemplateProperty, value);
			}
		}

		public string FillWithRightMargin
        {
            get { return (string)GetValue(FillWithRightMarginProperty); }
			set
			{
				SetValue(FillWithRightMarginProperty, value);
			}
        }
		/// <summary>
		/// A template change also rebuilds. Until both properties are set, a rebuild adds no
		/// children.
		/// </summary>
		public static readonly BindableProperty ItemTemplateProperty =
			BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CustomFlexLayout), null, BindingMode.TwoWay, propertyChanged: (bindable, oldvalue, newvalue) => (bindable as CustomFlexLayout)?.Intialize());
		public static readonly BindableProperty FillWithRightMarginProperty = BindableProperty.Create(
			propertyName: "FillWithRightMargin",
			returnType: typeof(string),
			declaringType: typeof(CustomFlexLayout),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.OneWay);


		public void Intialize()
		{
			SetItems();
		}

		private void SetItems()
		{
			//To remove if there is any existing items
			Children.Clear();
			// Reset so the previous rebuild's final state doesn't mark every item as the last one.
			isLastItem = false;

			if (ItemsSource == null)
			{
				return;
			}

			IReadOnlyList<object> itemCollection = ItemsSource.ToReadOnlyList();

			int count = itemCollection.Count;

			for (int i = 0; i < count; i++)
			{
				// Example: with 3 items the flag turns on at i = 2, so only the third view gets a
				// zero margin.
				if (i == count - 1)
                {
					isLastItem = true;
                }
				View viewItem = GetItemView(itemCollection[i]);
				// Null views are skipped, so there can be fewer children than items.
				if (viewItem != null)
				{
					Children.Add(viewItem);
				}
			}
		}

		private View GetItemView(object item)
		{
			if (ItemTemplate != null)
			{
				// The template must produce a ViewCell, and its View becomes the child.
				var content = (ItemTemplate.CreateContent() as ViewCell).View;

				if (content == null)
				{
					return null;
				}

				HandleForFillWithRightMargin(content);

				content.BindingContext = item;
				return content;
			}

			return null;
		}

		private void HandleForFillWithRightMargin(View view)
		{
			// Any other value, including the default empty string, leaves basis and margin
			// unchanged.
			if (FillWithRightMargin.Equals("AppSurveyPage"))
			{
				// The false argument makes 100 an absolute size in layout units, not a percentage.
				SetBasis(view, new FlexBasis(100, false));
				view.Margin = new Thickness(0, 0, 2.5, 0);
				if (isLastItem)
                {
					view.Margin = new Thickness(0);
				}
			}
        }
	}
}
