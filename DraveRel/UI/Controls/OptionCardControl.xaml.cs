/*
 * Presents a tappable card whose bindable Text, Command and CommandParameter values are pushed
 * into a label and a tap gesture recognizer defined in its XAML. Each property's change callback
 * copies the new value into the matching child, so the children hold the latest value set on the
 * card.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls {
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class OptionCardControl {
      /// <summary>
      /// The change callback runs only when the value changes, so until Text is set the label keeps
      /// whatever its markup gives it.
      /// </summary>
      public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(OptionCardControl), propertyChanged: (bindable, _, __) => ((OptionCardControl)bindable).updateText());
      public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(OptionCardControl), propertyChanged: (bindable, _, __) => ((OptionCardControl)bindable).updateCommand());
      public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(OptionCardControl), propertyChanged: (bindable, _, __) => ((OptionCardControl)bindable).updateCommandParameter());

      public string Text {
         get { return (string)GetValue(TextProperty); }
         set { SetValue(TextProperty, value); }
      }

      public ICommand Command {
         get { return (ICommand)GetValue(CommandProperty); }
         set { SetValue(CommandProperty, value); }
      }

      public object CommandParameter {
         get { return GetValue(CommandParameterProperty); }
         set { SetValue(CommandParameterProperty, value); }
      }

      /// <summary>
      /// InitializeComponent creates ControlLabel and ControlTapRecognizer, which the update
      /// methods dereference.
      /// </summary>
      public OptionCardControl() {
         InitializeComponent();
      }

      void updateText() {
         ControlLabel.Text = Text;
      }

      void updateCommand() {
         ControlTapRecognizer.Command = Command;
      }

      void updateCommandParameter() {
         ControlTapRecognizer.CommandParameter = CommandParameter;
      }
   }
}
