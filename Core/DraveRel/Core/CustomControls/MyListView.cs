/*
 * ListView that adds bindable switches for scrolling, selection, ripple and animation. It also
 * replaces ItemsSource with its own property, which feeds the base list and never passes it null.
 * An attached Command is executed with the tapped item through a static ItemTapped handler.
 * ForceNativeTableUpdate raises a parameterless event that any listener can use to react to cell
 * size changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public class MyListView : ListView
	{

		public MyListView()
		{
		}

		public MyListView(ListViewCachingStrategy listviewCachingStartegy) : base(listviewCachingStartegy)
		{
		}

		/// <summary>
		/// This property hides the base ItemsSource. Each change is copied down by
		/// UpdateItemsSource, so bindings must target this one.
		/// </summary>
		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(MyListView), default(IEnumerable), BindingMode.OneWay, null,
			propertyChanged: (bindable, oldValue, newValue) => { ((MyListView)bindable).UpdateItemsSource(); });

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		private void UpdateItemsSource()
		{
			// A null source becomes an empty list, so the base list gets an empty collection
			// instead of null.
			base.ItemsSource = ItemsSource ?? new List<object>();
		}

		/// <summary>
		/// The scrolling, ripple and animation flags all default to true and are one-way.
		/// </summary>
		public static readonly BindableProperty ScrollableProperty =
								 BindableProperty.Create("IsScrollable", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool IsScrollable
		{
			get { return (bool)GetValue(ScrollableProperty); }
			set { SetValue(ScrollableProperty, value); }
		}

		public static readonly BindableProperty VerticalScrollProperty =
								 BindableProperty.Create("isVerticalScroll", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool isVerticalScroll
		{
			get { return (bool)GetValue(VerticalScrollProperty); }
			set { SetValue(VerticalScrollProperty, value); }
		}

		public static readonly BindableProperty IsHorizontalScrollProperty =
								 BindableProperty.Create("IsHorizontalScroll", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool IsHorizontalScroll
		{
			get { return (bool)GetValue(IsHorizontalScrollProperty); }
			set { SetValue(IsHorizontalScrollProperty, value); }
		}

		public static readonly BindableProperty SelectionProperty =
								 BindableProperty.Create("IsScrollable", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool SelctionEnable
		{
			get { return (bool)GetValue(SelectionProperty); }
			set { SetValue(SelectionProperty, value); }
		}
		public static readonly BindableProperty HasRippleEffectProperty =
								 BindableProperty.Create("HasRippleEffect", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool HasRippleEffect
		{
			get { return (bool)GetValue(HasRippleEffectProperty); }
			set { SetValue(HasRippleEffectProperty, value); }
		}

		public static readonly BindableProperty IsAnimationEnableProperty =
								 BindableProperty.Create("IsAnimationEnable", typeof(bool), typeof(MyListView), true, BindingMode.OneWay);

		public bool IsAnimationEnable
		{
			get { return (bool)GetValue(IsAnimationEnableProperty); }
			set { SetValue(IsAnimationEnableProperty, value); }
		}

		public static readonly BindableProperty CommandProperty =
					BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(MyListView), default(ICommand), propertyChanged: OnItemTappedChanged);

		public static ICommand GetItemTapped(BindableObject bindable)
		{
			return (ICommand)bindable.GetValue(CommandProperty);
		}
		public static void SetItemTapped(BindableObject bindable, ICommand value)
		{
			bindable.SetValue(CommandProperty, value);
		}

		/// <summary>
		/// Runs whenever the command changes. Removing the handler before adding it keeps exactly
		/// one subscription, however many times the command is reassigned.
		/// </summary>
		public static void OnItemTappedChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var myListView = bindable as MyListView;
			if (myListView != null)
			{
				myListView.ItemTapped -= OnItemTapped;
				myListView.ItemTapped += OnItemTapped;
			}
		}

		/// <summary>
		/// The command is looked up at tap time, so a later reassignment takes effect without
		/// resubscribing. The command receives the tapped item as its parameter and runs only when
		/// CanExecute accepts that item.
		/// </summary>
		private static void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var myListView = sender as MyListView;
			var command = GetItemTapped(myListView);
			if (command != null && command.CanExecute(e.Item))
			{
				command.Execute(e.Item);
			}
		}

		//Just using this container to hold all the properties we plan on using from the control plus
		//the Event we will expose to data bind for the size change event.
		public static readonly BindableProperty AutomaticRowSizeProperty =
			BindableProperty.Create(
				"AutomaticRowSize",
				typeof(bool),
				typeof(MyListView),
				null);

		public bool AutomaticRowSize
		{
			get { return (bool)GetValue(AutomaticRowSizeProperty); }
			set { SetValue(AutomaticRowSizeProperty, value); }
		}

		public event Action ViewCellSizeChangedEvent;
		/// <summary>
		/// Raises ViewCellSizeChangedEvent with no arguments. The local copy keeps the null check
		/// and the call on the same delegate.
		/// </summary>
		public void ForceNativeTableUpdate()
		{
			var handler = ViewCellSizeChangedEvent;
			if (handler != null)
			{
				handler();
			}
		}
	}
}
