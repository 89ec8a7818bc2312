/*
 * A tappable tile that shows planned and actual shift times and an action label and icon. Each of
 * its bindable properties pushes its new value straight into named child elements built by
 * InitializeComponent: time labels, ActionLabel, ActionIcon, BackgroundAndBorder and
 * TapRecognizer. Each property-changed callback runs an Update method. Setting Type assigns Text,
 * which then runs UpdateText. For meal-break types, Type also sets IsMealBreakTile, which re-runs
 * both end-time updates. Setting State restyles colours, opacity and IsEnabled in one pass.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ShiftOverviewTile : ContentView
    {
        /// <summary>
        /// Each field registers a one-way bindable property whose changed callback casts the
        /// bindable back to this tile and calls the matching Update method. The callback only fires
        /// when the stored value changes, so a fresh tile left at its default (null, false or
        /// Unknown) never runs it.
        /// </summary>
        public static readonly BindableProperty ActualEndTimeProperty = BindableProperty.Create (nameof (ActualEndTime), typeof (string), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateActualEndTime ());
        public static readonly BindableProperty ActualStartTimeProperty = BindableProperty.Create (nameof (ActualStartTime), typeof (string), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateActualStartTime ());
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create (nameof (CommandParameter), typeof (object), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateCommandParameter ());
        public static readonly BindableProperty CommandProperty = BindableProperty.Create (nameof (Command), typeof (ICommand), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateCommand ());
        /// <summary>
        /// Defaults to false; UpdateType sets it to true for the four meal-break type values and
        /// never sets it back.
        /// </summary>
        public static readonly BindableProperty IsMealBreakTileProperty = BindableProperty.Create (nameof (IsMealBreakTile), typeof (bool), typeof (ShiftOverviewTile), false, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateIsMealBreak ());
        public static readonly BindableProperty PlannedEndTimeProperty = BindableProperty.Create (nameof (PlannedEndTime), typeof (string), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdatePlannedEndTime ());
        public static readonly BindableProperty PlannedStartTimeProperty = BindableProperty.Create (nameof (PlannedStartTime), typeof (string), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdatePlannedStartTime ());
        public static readonly BindableProperty StateProperty = BindableProperty.Create (nameof (State), typeof (ShiftOverviewTileStateEnum), typeof (ShiftOverviewTile), ShiftOverviewTileStateEnum.Unknown, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateState ());
        public static readonly BindableProperty TextProperty = BindableProperty.Create (nameof (Text), typeof (string), typeof (ShiftOverviewTile), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateText ());
        public static readonly BindableProperty TypeProperty = BindableProperty.Create (nameof (Type), typeof (TileTypeEnum), typeof (ShiftOverviewTile), TileTypeEnum.Unknown, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ShiftOverviewTile)bindable).UpdateType ());
        /// <summary>
        /// Dim factor applied to the action icon and action label in the Disabled and Complete
        /// states, and to the whole background border in the Disabled state.
        /// </summary>
        private const double SemiTransparentOpacity = 0.4;

        // Properties

        public string ActualEndTime
        {
            get => (string)GetValue (ActualEndTimeProperty);
            set => SetValue (ActualEndTimeProperty, value);
        }
        public string ActualStartTime
        {
            get => (string)GetValue (ActualStartTimeProperty);
            set => SetValue (ActualStartTimeProperty, value);
        }
        public ICommand Command
        {
            get => (ICommand)GetValue (CommandProperty);
            set => SetValue (CommandProperty, value);
        }
        public object CommandParameter
        {
            get => GetValue (CommandParameterProperty);
            set => SetValue (CommandParameterProperty, value);
        }

        /// <summary>
        /// A plain auto-property with no bindable backing, so setting it runs no Update method and
        /// changes nothing on screen.
        /// </summary>
        public int PlannedDurationInMins { get; set; }
        public bool IsMealBreakTile
        {
            get => (bool)GetValue (IsMealBreakTileProperty);
            set => SetValue (IsMealBreakTileProperty, value);
        }
        public string PlannedEndTime
        {
            get => (string)GetValue (PlannedEndTimeProperty);
            set => SetValue (PlannedEndTimeProperty, value);
        }
        public string PlannedStartTime
        {
            get => (string)GetValue (PlannedStartTimeProperty);
            set => SetValue (PlannedStartTimeProperty, value);
        }
        public ShiftOverviewTileStateEnum State
        {
            get => (ShiftOverviewTileStateEnum)GetValue (StateProperty);
            set => SetValue (StateProperty, value);
        }
        public string Text
        {
            get => (string)GetValue (TextProperty);
            set => SetValue (TextProperty, value);
        }
        public TileTypeEnum Type
        {
            get => (TileTypeEnum)GetValue (TypeProperty);
            set => SetValue (TypeProperty, value);
        }

        // Constructor

        public ShiftOverviewTile()
        {
            // Must run before any property callback, because it creates the named child elements
            // that every Update method writes to.
            InitializeComponent ();
        }

        // Methods

        private void UpdateActualEndTime()
        {
            // Set label text
            ActualEndTimeLabel.Text = ActualEndTime;

            // Toggle visibility of actual break time label
            ActualEndTimeLabel.IsVisible = IsMealBreakTile;

            // Toggle visibility of planned time label
            PlannedEndTimeLabel.IsVisible = IsMealBreakTile && string.IsNullOrWhiteSpace (ActualEndTime);
        }

        /// <summary>
        /// A null or blank start time returns early and leaves both start labels as they were.
        /// Otherwise the actual start replaces the planned start on screen. Example: "08:02" shows
        /// ActualStartTimeLabel with that text and hides PlannedStartTimeLabel. Unlike the end-time
        /// pair, this does not depend on IsMealBreakTile.
        /// </summary>
        private void UpdateActualStartTime()
        {
            if (string.IsNullOrWhiteSpace (ActualStartTime))
                return;

            // Set label text
            ActualStartTimeLabel.Text = ActualStartTime;

            // Toggle visibility of actual time labels
            ActualStartTimeLabel.IsVisible = true;

            // Toggle visibility of planned time labels
            PlannedStartTimeLabel.IsVisible = false;
        }

        /// <summary>
        /// Hands the command to the tap recognizer, so a tap executes it with whatever
        /// CommandParameter was last forwarded.
        /// </summary>
        private void UpdateCommand()
        {
            // Set command
            TapRecognizer.Command = Command;
        }

        /// <summary>
        /// Kept in step separately from the command, so the parameter and command may be bound in
        /// either order.
        /// </summary>
        private void UpdateCommandParameter()
        {
            // Set command parameter
            TapRecognizer.CommandParameter = CommandParameter;
        }

        /// <summary>
        /// IsMealBreakTile feeds the visibility of both end-time labels, so both are recomputed
        /// when it changes. Example: ActualEndTime is null and the flag turns true;
        /// ActualEndTimeLabel becomes visible but empty, and PlannedEndTimeLabel becomes visible.
        /// </summary>
        private void UpdateIsMealBreak()
        {
            // Update end time
            UpdateActualEndTime ();
            // UpdateActualEndTime and this call both work out from the same rule whether the
            // planned end label should show, so their order does not change the result.
            UpdatePlannedEndTime ();
        }

        /// <summary>
        /// The text is always set, but these methods only make the label visible on a meal-break
        /// tile with no actual end yet. Example: ActualEndTime "" on a meal-break tile shows it; a
        /// non-meal-break tile always has it hidden.
        /// </summary>
        private void UpdatePlannedEndTime()
        {
            // Set label text
            PlannedEndTimeLabel.Text = PlannedEndTime;

            // Toggle visibility of planned time labels
            PlannedEndTimeLabel.IsVisible = IsMealBreakTile && string.IsNullOrWhiteSpace (ActualEndTime);
        }

        /// <summary>
        /// Only the text is set here. Visibility is left to UpdateActualStartTime, which hides this
        /// label once a non-blank actual start arrives.
        /// </summary>
        private void UpdatePlannedStartTime()
        {
            // Set label text
            PlannedStartTimeLabel.Text = PlannedStartTime;
        }

        private void UpdateState()
        {
            // We always want to reset the background and border to disable transparancy
            // and enable hit testing
            BackgroundAndBorder.Opacity = 1;
            IsEnabled = true;
            // Each branch sets the background colour, all four time-label colours, the border
            // colour, the icon source, and the icon and label opacity. As a result, switching
            // state leaves nothing styled from the previous one. Unknown and any unlisted value
            // take the Enabled styling.
            switch (State)
            {
                case ShiftOverviewTileStateEnum.Enabled:
                default:
                    // Reset all settings for enabled
                    BackgroundAndBorder.BackgroundColor = Color.White;
                    PlannedStartTimeLabel.TextColor = Color.FromHex ("#003C3A");
                    PlannedEndTimeLabel.TextColor = Color.FromHex ("#003C3A");
                    ActualStartTimeLabel.TextColor = Color.FromHex ("#00A717");
                    ActualEndTimeLabel.TextColor = Color.FromHex ("#00A717");
                    BackgroundAndBorder.BorderColor = Color.FromHex ("#00BFAC");
                    ActionIcon.Source = "filled_right_caret.svg";
                    ActionIcon.Opacity = 1;
                    ActionLabel.Opacity = 1;
                    break;

                // Uses the same text colours as Enabled but a different border colour. It dims the
                // icon, the label and the whole border.
                case ShiftOverviewTileStateEnum.Disabled:
                    // Reset all settings for disabled
                    BackgroundAndBorder.BackgroundColor = Color.White;
                    PlannedStartTimeLabel.TextColor = Color.FromHex ("#003C3A");
                    PlannedEndTimeLabel.TextColor = Color.FromHex ("#003C3A");
                    ActualStartTimeLabel.TextColor = Color.FromHex ("#00A717");
                    ActualEndTimeLabel.TextColor = Color.FromHex ("#00A717");
                    BackgroundAndBorder.BorderColor = Color.FromHex ("#A5B2BC");
                    ActionIcon.Source = "filled_right_caret.svg";
                    ActionIcon.Opacity = SemiTransparentOpacity;
                    ActionLabel.Opacity = SemiTransparentOpacity;
                    BackgroundAndBorder.Opacity = SemiTransparentOpacity;
                    // Turning off IsEnabled stops the tile from taking input, so TapRecognizer's
                    // command is not run from it while the state is Disabled.
                    IsEnabled = false;
                    break;

                // The tile stays enabled, so it can still be tapped, but the caret icon is swapped
                // for a check icon. Only the icon and label are dimmed.
                case ShiftOverviewTileStateEnum.Complete:
                    // Reset all settings for complete
                    BackgroundAndBorder.BackgroundColor = Color.FromHex ("#F6FDF6");
                    PlannedStartTimeLabel.TextColor = Color.FromHex ("#00A717");
                    PlannedEndTimeLabel.TextColor = Color.FromHex ("#00A717");
                    ActualStartTimeLabel.TextColor = Color.FromHex ("#00A717");
                    ActualEndTimeLabel.TextColor = Color.FromHex ("#00A717");
                    BackgroundAndBorder.BorderColor = Color.FromHex ("#53D356");
                    ActionIcon.Source = "filled_green_check.svg";
                    ActionIcon.Opacity = SemiTransparentOpacity;
                    ActionLabel.Opacity = SemiTransparentOpacity;
                    break;
            }
        }

        /// <summary>
        /// Runs both when Text is set from outside and when UpdateType assigns it, so whichever of
        /// the two sets it last decides the label.
        /// </summary>
        private void UpdateText()
        {
            ActionLabel.Text = Text;
        }

        /// <summary>
        /// Maps the tile type to a label text and, for meal breaks, to the meal-break flag. Both
        /// assignments go through SetValue, so UpdateText and UpdateIsMealBreak run as a result.
        /// Example: MealBreak2 gives "Meal break 2" and recomputes the end-time labels. Unknown,
        /// RestBreak and DefaultBreak match no case, so Text and IsMealBreakTile keep their current
        /// values.
        /// </summary>
        private void UpdateType()
        {
            switch (Type)
            {
                case TileTypeEnum.Rsvp:
                    Text = "RSVP";
                    break;

                case TileTypeEnum.CheckIn:
                    Text = "Clock in";
                    break;

                case TileTypeEnum.CheckOut:
                    Text = "Clock out";
                    break;

                // Both meal-break variants share one label and set the same flag; the tile does
                // not otherwise tell them apart.
                case TileTypeEnum.CaliforniaMealBreak:
                case TileTypeEnum.MealBreak:
                    Text = "Meal break";
                    IsMealBreakTile = true;
                    break;

                case TileTypeEnum.CaliforniaMealBreak2:
                case TileTypeEnum.MealBreak2:
                    Text = "Meal break 2";
                    IsMealBreakTile = true;
                    break;
            }
        }

        // Enums

        public enum ShiftOverviewTileStateEnum
        {
            /// <summary>
            /// Unknown is the default value of StateProperty and is styled like Enabled once State
            /// is changed to it.
            /// </summary>
            Unknown = 0,
            Enabled = 1,
            Disabled = 2,
            Complete = 3,
        }
        public enum TileTypeEnum
        {
            /// <summary>
            /// Unknown is the default value of TypeProperty. RestBreak and DefaultBreak have no
            /// branch in UpdateType.
            /// </summary>
            Unknown = 0,
            Rsvp = 1,
            CheckIn = 2,
            CheckOut = 3,
            CaliforniaMealBreak = 4,
            CaliforniaMealBreak2 = 5,
            MealBreak = 6,
            MealBreak2 = 7,
            RestBreak = 8,
            DefaultBreak = 9,
        };
    }
}
