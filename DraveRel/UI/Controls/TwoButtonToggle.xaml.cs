/*
 * A two-segment selector control in which tapping either half marks it selected, repaints both
 * halves and raises SelectedButtonChanged. Each bindable property has a change callback that
 * copies its value onto named elements from the XAML half of the partial class: the border, the
 * center divider, the two buttons with their labels, and the tap recognizers. All colors are
 * recomputed together in updateColors, which resets both halves to unselected and then highlights
 * the side named by CurrentlySelectedButton. The constructor must run InitializeComponent before
 * the update methods, because those write to the XAML elements.
 */
using System;
using System.Windows.Input;
using DraveRel.Resources;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
  public partial class TwoButtonToggle : ContentView
  {
    #region Enums

    /// <summary>
    /// None is the default value, in which neither half is highlighted and the center divider stays
    /// visible.
    /// </summary>
    public enum SelectedButtonEnum
    {
      None,
      Left,
      Right
    }

    #endregion

    #region Fields

    /// <summary>
    /// The binding mode is two-way, so a tap that sets Left or Right flows back to a bound source.
    /// Any change repaints both halves through updateColors.
    /// </summary>
    public static readonly BindableProperty CurrentlySelectedButtonProperty = BindableProperty.Create(nameof(CurrentlySelectedButton), typeof(SelectedButtonEnum), typeof(TwoButtonToggle)
      , SelectedButtonEnum.None, BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateColors());
    /// <summary>
    /// Each color default is read from the resource manager when these static fields are
    /// initialized. A change to BorderColor goes to updateBorderColor, and a change to any of the
    /// other four colors goes to updateColors.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(TwoButtonToggle)
      , (Color)ResourceManager.GetResource("ButtonBorderColor"), BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateBorderColor());
    public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(TwoButtonToggle)
      , (Color)ResourceManager.GetResource("PrimaryButtonColor"), BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateColors());
    public static readonly BindableProperty UnselectedBackgroundColorProperty = BindableProperty.Create(nameof(UnselectedBackgroundColor), typeof(Color), typeof(TwoButtonToggle)
      , (Color)ResourceManager.GetResource("I9PageBackgroundColor"), BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateColors());
    public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(TwoButtonToggle)
      , (Color)ResourceManager.GetResource("PrimaryButtonTextColor"), BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateColors());
    public static readonly BindableProperty UnselectedTextColorProperty = BindableProperty.Create(nameof(UnselectedTextColor), typeof(Color), typeof(TwoButtonToggle)
      , (Color)ResourceManager.GetResource("GeneralHeaderColor"), BindingMode.TwoWay, null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateColors());

    /// <summary>
    /// The text and command properties each refresh only their own element, so changing one label
    /// never touches colors or the other half.
    /// </summary>
    public static readonly BindableProperty TextLeftProperty = BindableProperty.Create(nameof(TextLeft), typeof(string), typeof(TwoButtonToggle), null, BindingMode.TwoWay
                                             , null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateTextLeft());
    public static readonly BindableProperty TextRightProperty = BindableProperty.Create(nameof(TextRight), typeof(string), typeof(TwoButtonToggle), null, BindingMode.TwoWay
                                              , null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateTextRight());

    public static readonly BindableProperty LeftButtonCommandProperty = BindableProperty.Create(nameof(LeftButtonCommand), typeof(ICommand), typeof(TwoButtonToggle), null, BindingMode.TwoWay
                                                   , null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateLeftButtonCommand());
    public static readonly BindableProperty RightButtonCommandProperty = BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(TwoButtonToggle), null, BindingMode.TwoWay
                                                    , null, (bindable, _, __) => ((TwoButtonToggle)bindable).updateRightButtonCommand());

    /// <summary>
    /// This event is raised only from the tap handlers below, not when CurrentlySelectedButton is
    /// set from code or a binding. It forwards the tap's sender and args unchanged, not this
    /// control.
    /// </summary>
    public event EventHandler SelectedButtonChanged;

    #endregion

    #region Properties

    public SelectedButtonEnum CurrentlySelectedButton { get => (SelectedButtonEnum)GetValue(CurrentlySelectedButtonProperty); set => SetValue(CurrentlySelectedButtonProperty, value); }
    public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
    public Color SelectedBackgroundColor { get => (Color)GetValue(SelectedBackgroundColorProperty); set => SetValue(SelectedBackgroundColorProperty, value); }
    public Color UnselectedBackgroundColor { get => (Color)GetValue(UnselectedBackgroundColorProperty); set => SetValue(UnselectedBackgroundColorProperty, value); }
    public Color SelectedTextColor { get => (Color)GetValue(SelectedTextColorProperty); set => SetValue(SelectedTextColorProperty, value); }
    public Color UnselectedTextColor { get => (Color)GetValue(UnselectedTextColorProperty); set => SetValue(UnselectedTextColorProperty, value); }

    public string TextLeft { get => (string)GetValue(TextLeftProperty); set => SetValue(TextLeftProperty, value); }
    public string TextRight { get => (string)GetValue(TextRightProperty); set => SetValue(TextRightProperty, value); }

    public ICommand LeftButtonCommand { get => (ICommand)GetValue(LeftButtonCommandProperty); set => SetValue(LeftButtonCommandProperty, value); }
    public ICommand RightButtonCommand { get => (ICommand)GetValue(RightButtonCommandProperty); set => SetValue(RightButtonCommandProperty, value); }

    /// <summary>
    /// This is shorthand for the singleton that supplies the color defaults above.
    /// </summary>
    private static ICustomResourceManager ResourceManager => CustomResourceManager.Instance;

    #endregion

    #region Constructor

    public TwoButtonToggle()
    {
      InitializeComponent();

      // Property-changed callbacks do not run for default values, so the constructor applies the
      // initial colors and texts itself.
      updateColors();
      updateBorderColor();
      updateTextLeft();
      updateTextRight();
    }

    #endregion

    #region Methods

    private void updateBorderColor()
    {
      TheBorder.BorderColor = BorderColor;
      // The divider takes the border color, so the line between the halves matches the outline.
      CenterDivider.BackgroundColor = BorderColor;
    }
    /// <summary>
    /// Both halves are reset before one is highlighted, so a switch needs no knowledge of the old
    /// state. For example, going from Left to Right first resets Left, then gives Right the
    /// selected colors with opacity 1 and margin 0, and hides the divider. For None no case
    /// matches, so both halves stay unselected and the divider stays visible.
    /// </summary>
    private void updateColors()
    {
      // Update to un selected
      ButtonRight.BackgroundColor = UnselectedBackgroundColor;
      ButtonRightText.TextColor = UnselectedTextColor;
      // An unselected half sits inset by a margin of 1 with zero background opacity. The selected
      // half below gets margin 0 and opacity 1 instead.
      ButtonRight.Margin = (Thickness)1;
      ButtonRight.BackgroundOpacity = 0;

      ButtonLeft.BackgroundColor = UnselectedBackgroundColor;
      ButtonLeftText.TextColor = UnselectedTextColor;
      ButtonLeft.Margin = (Thickness)1;
      ButtonLeft.BackgroundOpacity = 0;

      CenterDivider.IsVisible = true;

      switch (CurrentlySelectedButton)
      {
        case SelectedButtonEnum.Left:
          ButtonLeft.BackgroundColor = SelectedBackgroundColor;
          ButtonLeftText.TextColor = SelectedTextColor;
          // The divider is hidden whenever either side is selected and shown only for None.
          CenterDivider.IsVisible = false;
          ButtonLeft.BackgroundOpacity = 1;
          ButtonLeft.Margin = 0;
          break;

        case SelectedButtonEnum.Right:
          ButtonRight.BackgroundColor = SelectedBackgroundColor;
          ButtonRightText.TextColor = SelectedTextColor;
          CenterDivider.IsVisible = false;
          ButtonRight.BackgroundOpacity = 1;
          ButtonRight.Margin = 0;
          break;
      }
    }
    /// <summary>
    /// The commands are handed straight to the tap recognizers, and a null value clears the
    /// recognizer's command.
    /// </summary>
    private void updateLeftButtonCommand() => ButtonLeftTapRecognizer.Command = LeftButtonCommand;
    private void updateRightButtonCommand() => ButtonRightTapRecognizer.Command = RightButtonCommand;
    private void updateTextLeft() => ButtonLeftText.Text = TextLeft;
    private void updateTextRight() => ButtonRightText.Text = TextRight;

    private void buttonLeftTapped(object sender, EventArgs e)
    {
      // SetValue runs the change callback before the event fires, so the colors are already
      // updated when handlers run. Tapping the side that is already selected leaves the value
      // unchanged, so nothing is repainted, but the event still fires.
      CurrentlySelectedButton = SelectedButtonEnum.Left;
      SelectedButtonChanged?.Invoke(sender, e);
    }
    private void buttonRightTapped(object sender, EventArgs e)
    {
      // This mirrors the left handler, with the same order of property update then event.
      CurrentlySelectedButton = SelectedButtonEnum.Right;
      SelectedButtonChanged?.Invoke(sender, e);
    }

    #endregion
  }
}
