// Stand-in for XamEffects (TouchEffect.Color, Commands.Tap/TapParameter): the touch colour is kept for a renderer; a Tap command is run by a tap gesture added to the view.
using System.Windows.Input;
using Xamarin.Forms;

namespace XamEffects
{
    public static class TouchEffect
    {
        /// <summary>
        /// The colour is only stored here and no touch feedback is drawn, whereas XamEffects shows
        /// this colour on the view while it is touched.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.CreateAttached("Color", typeof(Color), typeof(TouchEffect), Color.Default);

        public static Color GetColor(BindableObject view) => (Color)view.GetValue(ColorProperty);
        public static void SetColor(BindableObject view, Color value) => view.SetValue(ColorProperty, value);
    }

    public static class Commands
    {
        /// <summary>
        /// Setting Tap adds a TapGestureRecognizer, once per view, the first time it is set,
        /// whereas XamEffects attaches a platform effect to the view.
        /// </summary>
        public static readonly BindableProperty TapProperty = BindableProperty.CreateAttached("Tap", typeof(ICommand), typeof(Commands), null,
            propertyChanged: (b, o, n) => AddTapGesture(b as View));
        public static readonly BindableProperty TapParameterProperty = BindableProperty.CreateAttached("TapParameter", typeof(object), typeof(Commands), null);

        static readonly BindableProperty TapGestureProperty = BindableProperty.CreateAttached("TapGesture", typeof(TapGestureRecognizer), typeof(Commands), null);

        public static ICommand GetTap(BindableObject view) => (ICommand)view.GetValue(TapProperty);
        public static void SetTap(BindableObject view, ICommand value) => view.SetValue(TapProperty, value);
        public static object GetTapParameter(BindableObject view) => view.GetValue(TapParameterProperty);
        public static void SetTapParameter(BindableObject view, object value) => view.SetValue(TapParameterProperty, value);

        static void AddTapGesture(View view)
        {
            if (view == null || view.GetValue(TapGestureProperty) != null)
                return;
            var gesture = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    var command = GetTap(view);
                    var parameter = GetTapParameter(view);
                    if (command != null && command.CanExecute(parameter))
                        command.Execute(parameter);
                })
            };
            view.SetValue(TapGestureProperty, gesture);
            view.GestureRecognizers.Add(gesture);
        }
    }
}
