/*
 * Builds the UI for a shift card view and its two button layouts. After the XAML loads, the named
 * elements are fetched into fields. Two template factories each create a row of button frames
 * whose binding context follows the templated parent's. One factory adds a translated calendar
 * button next to the action button, and the other shows only the action button. The action button
 * takes its text and colors from bindings, and button styles come from local resources before
 * application resources.
 */
using System.Runtime.CompilerServices;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using LayoutOptions = Xamarin.Forms.LayoutOptions;

namespace DraveRel.UI.Timesheets.Views
{
  public partial class ShiftCard : ContentView
  {
    /// <summary>
    /// One-way bindable property with a null default; every change is routed to OnShiftCardChanged.
    /// </summary>
    public static readonly BindableProperty ShiftCardModelProperty = BindableProperty.Create(
      nameof(ShiftCardModel),
      typeof(ShiftCardModel),
      typeof(ShiftCard),
      null,
      BindingMode.OneWay,
      propertyChanged: OnShiftCardChanged);

    private ContentView shiftCardElement;

    [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
    private void __InitComponentRuntime()
    {
      // The XAML must be loaded first, because FindByName only finds elements after loading;
      // otherwise these fields would stay null.
      Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this,
        typeof(ShiftCard));
      this.shiftCardElement = 
        (this.FindByName<ContentView>("shiftCardElement"));
      this.Icon = (this.FindByName<FFImageLoading.Svg.Forms.SvgCachedImage>("Icon"));
      this.ButtonsLayout =
        (this.FindByName<ContentView>("ButtonsLayout"));
    }

    private ControlTemplate CreateCalendarAndActionButtonsTemplate()
    {
      // The factory runs each time the template is applied, so each card gets fresh controls and
      // its own name scope.
      return new ControlTemplate(() =>
      {
        var grid = new Grid { ColumnSpacing = 13 };
        var nameScope = new NameScope();
        // A separate scope per instance keeps the "BiColorButton" name registered later from
        // colliding between cards.
        NameScope.SetNameScope(grid, nameScope);
        // The grid takes the templated parent's BindingContext, so paths such as ActionButtonText
        // resolve against the card's data.
        grid.SetBinding(BindingContextProperty, new TemplateBinding("BindingContext"));
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        // Two star columns split the width evenly, e.g. 300 wide minus 13 spacing gives 143.5
        // each, in one 50-high row.
        grid.RowDefinitions.Add(new RowDefinition { Height = 50 });

        var calendarFrame = CreateButtonFrame();
        var calendarButton = new AndroidButtonText
        {
          Text = (string)((IMarkupExtension)new TranslateExtension
          {
            Text = "res_cand_my_shifts_add_to_calendar"
          }).ProvideValue(null),
          Style = FindStyle("LeftButton")
        };
        calendarButton.Clicked += AddToCalendarButton_Clicked;
        calendarFrame.Content = calendarButton;
        grid.Children.Add(calendarFrame);

        var actionFrame = CreateButtonFrame();
        // The calendar frame stays in the default column 0; the action frame goes right.
        Grid.SetColumn(actionFrame, 1);
        actionFrame.Content = CreateActionButton(nameScope);
        grid.Children.Add(actionFrame);

        return grid;
      });
    }

    private ControlTemplate CreateActionButtonTemplate()
    {
      return new ControlTemplate(() =>
      {
        var frame = CreateButtonFrame();
        var nameScope = new NameScope();
        NameScope.SetNameScope(frame, nameScope);
        // With no grid around it, the lone frame is told to fill the available width.
        frame.HorizontalOptions = LayoutOptions.FillAndExpand;
        frame.SetBinding(BindingContextProperty, new TemplateBinding("BindingContext"));
        frame.Content = CreateActionButton(nameScope);
        return frame;
      });
    }

    private MaterialFrame CreateButtonFrame()
    {
      var frame = new MaterialFrame
      {
        CornerRadius = 4f,
        Padding = new Thickness(0)
      };
      frame.SetValue(MaterialFrame.ElevationProperty, 3f);
      return frame;
    }

    private BiColorButton CreateActionButton(NameScope nameScope)
    {
      var button = new BiColorButton();
      ((INameScope)nameScope).RegisterName("BiColorButton", button);
      // The registered name becomes the StyleId only when none has been set.
      if (button.StyleId == null)
      {
        button.StyleId = "BiColorButton";
      }
      button.SetBinding(BiColorButton.TextProperty, "ActionButtonText");
      // Dynamic resources keep the button's styles in step with later resource dictionary changes.
      button.SetDynamicResource(BiColorButton.ButtonStyleProperty, "biColorButtonStyle");
      button.SetDynamicResource(BiColorButton.LabelStyleProperty, "biColorLabelStyle");
      button.SetBinding(BiColorButton.TopColorProperty, "ActionColor.MainColor");
      button.SetBinding(BiColorButton.BottomColorProperty, "ActionColor.SecondaryColor");
      button.Clicked += ActionButton_Clicked;
      return button;
    }

    private Style FindStyle(string key)
    {
      // Page resources win over application resources, and a found non-Style value yields null
      // instead of falling through.
      if (Resources != null && Resources.TryGetValue(key, out var value))
      {
        return value as Style;
      }
      if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
      {
        return value as Style;
      }
      return null;
    }
  }
}
