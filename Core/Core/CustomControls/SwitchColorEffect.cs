/*
 * Attached bindable properties hold false-track, true-track and thumb colors for a Switch and tie
 * a platform routing effect to it. Setting any of the three, through the Set helpers or in markup,
 * runs one shared callback that adds or removes the effect. Nothing here reads the colors for
 * drawing. The effect is resolved by the name passed in the constructor, and the Get/Set pairs
 * wrap GetValue and SetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Core.CustomControls
{
    public class SwitchColorEffect : RoutingEffect
    {
        public static readonly BindableProperty FalseColorProperty =
     BindableProperty.CreateAttached("FalseColor", typeof(Color), typeof(SwitchColorEffect),
         Color.Transparent, propertyChanged: OnColorChanged);

        public static readonly BindableProperty TrueColorProperty =
                BindableProperty.CreateAttached("TrueColor", typeof(Color), typeof(SwitchColorEffect),
            Color.Transparent, propertyChanged: OnColorChanged);

        /// <summary>
        /// The default here is Silver, not Transparent. The change callback does not run for a
        /// default value, so an unset thumb color never adds the effect.
        /// </summary>
        public static readonly BindableProperty ThumbColorProperty =
         BindableProperty.CreateAttached("ThumbColor", typeof(Color), typeof(SwitchColorEffect),
         Color.Silver, propertyChanged: OnColorChanged);

        /// <summary>
        /// The RoutingEffect resolves "Core.SwitchColorEffect" to a platform effect that does the
        /// actual rendering.
        /// </summary>
        public SwitchColorEffect() : base("Core.SwitchColorEffect")
        {
        }


        /// <summary>
        /// Shared by all three properties. Any non-Transparent value attaches a
        /// SwitchColorEffect if none is attached yet; Transparent detaches the first one found, if any.
        /// </summary>
        private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {

            try
            {
                var toggleSwitch = bindable as Switch;
                // On any other bindable the value is still stored, but no effect is attached.
                if (toggleSwitch == null)
                {
                    return;
                }

                // Only the new value of the property that changed is checked. Setting one color to
                // Transparent removes the effect even if the other two still hold colors.
                var effect = (Color)newValue;
                var layoutEffect = toggleSwitch.Effects.FirstOrDefault(e => e is SwitchColorEffect);
                if (effect != Color.Transparent && layoutEffect == null)
                {
                    toggleSwitch.Effects.Add(new SwitchColorEffect());
                }
                else if (effect == Color.Transparent && layoutEffect != null)
                {
                    toggleSwitch.Effects.Remove(layoutEffect);
                }
            }
            catch(Exception ex)
            {
                // Any exception in the body is logged and swallowed, so a color change does not
                // throw to the setter.
                DraveRel.Core.Logger.Log("Switch Color Effect", ex);
            }
            
        }

        public static Color GetFalseColor(BindableObject view)
        {
            return (Color)view.GetValue(FalseColorProperty);
        }
        public static void SetFalseColor(BindableObject view, Color color)
        {
            view.SetValue(FalseColorProperty, color);
        }

        public static Color GetTrueColor(BindableObject view)
        {
            return (Color)view.GetValue(TrueColorProperty);
        }

        public static void SetTrueColor(BindableObject view, Color color)
        {
            view.SetValue(TrueColorProperty, color);
        }

        public static Color GetThumbColor(BindableObject view)
        {
            return (Color)view.GetValue(ThumbColorProperty);
        }

        public static void SetThumbColor(BindableObject view, Color color)
        {
            view.SetValue(ThumbColorProperty, color);
        }
    }
}
