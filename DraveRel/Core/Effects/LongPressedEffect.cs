using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.Core.Effects
{
    /// <summary>
    /// Runs the attached Command with CommandParameter when its view is pressed long; the platform
    /// effect registered under this name detects the press.
    /// </summary>
    public class LongPressedEffect : RoutingEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(LongPressedEffect), default(ICommand));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(LongPressedEffect), default(object));

        public LongPressedEffect() : base("DraveRel.Core.Effects.LongPressedEffect")
        {
        }

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);

        public static void SetCommand(BindableObject view, ICommand value) => view.SetValue(CommandProperty, value);

        public static object GetCommandParameter(BindableObject view) => view.GetValue(CommandParameterProperty);

        public static void SetCommandParameter(BindableObject view, object value) => view.SetValue(CommandParameterProperty, value);
    }
}
