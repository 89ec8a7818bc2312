/*
 * Bindable state for one radio option: checked flag, label, text colour and image type, plus an
 * integer Id that the owning group sets. Setting Checked through its property raises the
 * CheckedChanged delegate with the new value every time, even when the value is unchanged.
 * BindableLocationRadioGroup depends on that repeat to finish a selection.
 */
using System;
using Xamarin.Forms;
using DraveRel.Utilities;

namespace DraveRel.CustomControls
{
    public class CustomLocationRadioButton : View
    {
        /// <summary>
        /// A public delegate field rather than an event, so outside code can invoke or replace it
        /// as well as subscribe to it; the group subscribes with +=.
        /// </summary>
        public EventHandler<EventArgs<bool>> CheckedChanged;

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked", typeof(bool), typeof(CustomLocationRadioButton), false,BindingMode.TwoWay);
        public bool Checked
        {
            get
            {
                return (bool)GetValue(CheckedProperty);
            }

            set
            {
                SetValue(CheckedProperty, value);
                // Copying the delegate first keeps the null check and the call on the same
                // instance. Bindings and direct SetValue calls bypass this setter, so they change
                // the value without raising the delegate.
                var eh = this.CheckedChanged;

                if (eh != null)
                {
                    eh.Invoke(this, new EventArgs<bool>(value));
                }
            }
        }
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CustomLocationRadioButton), string.Empty,BindingMode.TwoWay);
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

        public int Id { get; set; }

        public int venueAddresId { get; set; }

        //TextColor
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(CustomLocationRadioButton), Colors.RedColor, BindingMode.TwoWay);
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public static readonly BindableProperty ImageTypeProperty = BindableProperty.Create("ImageType", typeof(RadioButtonImageType), typeof(CustomLocationRadioButton), RadioButtonImageType.CircleFilled, BindingMode.TwoWay);
        public RadioButtonImageType ImageType
        {
            get
            {
                return (RadioButtonImageType)GetValue(ImageTypeProperty);
            }
            set
            {
                SetValue(ImageTypeProperty, value);
            }
        }

    }
}
