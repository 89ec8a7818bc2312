/*
 * Date picker that can stand for "no date" through the two-way NullableDate property when
 * ShowClearButton is on. Non-null values set on NullableDate, whether directly, from a binding or
 * through CleanDate, are pushed into Date, and changes to Date flow back into NullableDate.
 * UpdateDate then switches Format. When there is no value it shows a fixed literal pattern. When
 * there is a value it restores the format remembered in existingFormat. That field is captured the
 * first time UpdateDate swaps the format and is kept for the control's lifetime.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public class MyDatePicker : DatePicker
	{
		public static readonly BindableProperty DefaultDOBProperty =
		BindableProperty.Create<CustomIssueRadioButton, string>(p => p.Text, null, BindingMode.OneWay, null, null);

		public string DefaultText
		{
			get
			{
				return (string)GetValue(DefaultDOBProperty);
			}
			set
			{
				SetValue(DefaultDOBProperty, value);
			}
		}

		/// <summary>
		/// Clears the value and, when ShowClearButton is set, switches the display to the empty
		/// pattern.
		/// </summary>
		public void CleanDate()
		{
			NullableDate = null;
			UpdateDate();
		}

		public static readonly BindableProperty NullableDateProperty = BindableProperty.CreateAttached("NullableDate", typeof(DateTime?), typeof(MyDatePicker), null, BindingMode.TwoWay, propertyChanged: NullableDatePropertyChanged);

		/// <summary>
		/// Only non-null values reach Date. A null leaves Date as it was, so the empty look comes
		/// only from UpdateDate changing Format.
		/// </summary>
		private static void NullableDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var _newValue = (DateTime?)newValue;
			if (_newValue != null)
			{
				var picker = bindable as MyDatePicker;

				if (picker != null)
				{
					picker.Date = _newValue.Value;
					picker.UpdateDate();
				}
			}
		}

		private string existingFormat;
		/// <summary>
		/// With the clear button enabled, a Date equal to MinimumDate is stored as
		/// DateTime.MinValue rather than as that date.
		/// </summary>
		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == DateProperty.PropertyName)
			{
				if (ShowClearButton)
					NullableDate = Date == MinimumDate ? DateTime.MinValue : Date;
			}
		}

		public DateTime? NullableDate
		{
			get { return (DateTime?)GetValue(NullableDateProperty); }
			set
			{
				SetValue(NullableDateProperty, value);
				UpdateDate();
			}
		}

		public static readonly BindableProperty ShowClearButtonProperty = BindableProperty.Create(nameof(ShowClearButton), typeof(bool), typeof(MyDatePicker), false, BindingMode.OneWay);

		public bool ShowClearButton
		{
			get { return (bool)GetValue(ShowClearButtonProperty); }
			set { SetValue(ShowClearButtonProperty, value); }
		}

		/// <summary>
		/// Does nothing unless ShowClearButton is true. For example, with Format "dd/MM/yyyy",
		/// setting NullableDate to null saves "dd/MM/yyyy" and applies the literal pattern. Setting
		/// a date later puts "dd/MM/yyyy" back.
		/// </summary>
		private void UpdateDate()
		{
			if (ShowClearButton)
			{//we have NO VALUE, so make it still
				if (NullableDate == null)
				{
					existingFormat = existingFormat ?? Format;
					Format = "/././";
				}
				//we have A VALUE, so show it
				else
				{
					existingFormat = existingFormat ?? Format;
					Format = existingFormat;
				}
			}
		}
	}
}
