/*
 * Renders one selectable role tile whose look depends on an experience value: a negative value
 * gives a white tile with black text, grey info icon, green step icons and the normal image, while
 * zero or more gives a verditer tile with white text and icons and the selected image. Each
 * bindable property's changed callback passes the new value back through the CLR setter, so setter
 * side effects such as title text, recolouring and image swap also run when a binding changes the
 * value. The plus and minus taps step ExperienceIndex between ExperienceMinValue and
 * ExperienceMaxValue, or drop it to -1 below the minimum. CheckExperienceLevel then sets Checked,
 * which raises CheckedChanged, and repaints the tile.
 */
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateAddRoles : Grid
    {
        #region Bindable properties
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create("TitleText", typeof(string), typeof(CandidateAddRoles), defaultValue: null, BindingMode.OneWay, propertyChanged: TitleTextPropertyChanged);

        public string TitleText
        {
            get => this.GetValue<string>(TitleTextProperty);
            set
            {
                SetValue(TitleTextProperty, value);
                // Runs after SetValue so the Title label shows the new text; when reached from
                // TitleTextPropertyChanged, the repeated SetValue stores an equal value and raises
                // no second change, so the callback does not loop.
                IntializeRoleText();
            }
        }

        static void TitleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The as cast gives null for any other bindable type, and then the callback does
            // nothing.
            var control = bindable as CandidateAddRoles;
            var text = (string)newValue;
            if (control != null)
            {
                control.TitleText = text;
            }
        }

        /// <summary>
        /// Default -1 means no level is chosen, which SetUIBackground paints as the unselected
        /// white tile.
        /// </summary>
        public static readonly BindableProperty RoleExperiencelevelProperty =
            BindableProperty.Create("RoleExperiencelevel", typeof(int), typeof(CandidateAddRoles), defaultValue: -1, BindingMode.TwoWay, propertyChanged: RoleExperiencelevelPropertyChanged);

        public int RoleExperiencelevel
        {
            get => this.GetValue<int>(RoleExperiencelevelProperty);
            set
            {
                SetValue(RoleExperiencelevelProperty, value);
                // Repaints from the stored level: for example 0 gives the verditer tile and white
                // icons, -1 the white tile with green step icons.
                SetUIBackground(value);
            }
        }

        static void RoleExperiencelevelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var exp = (int)newValue;
            if (control != null)
            {
                control.RoleExperiencelevel = exp;
            }
        }

        /// <summary>
        /// Carries no side effect here; the value is only stored and flows both ways through TwoWay
        /// bindings.
        /// </summary>
        public static readonly BindableProperty RoleCategoryIdProperty =
            BindableProperty.Create("RoleCategoryId", typeof(int), typeof(CandidateAddRoles), default, BindingMode.TwoWay, propertyChanged: RoleCategoryIdPropertyChanged);

        public int RoleCategoryId
        {
            get => this.GetValue<int>(RoleCategoryIdProperty);
            set => SetValue(RoleCategoryIdProperty, value);
        }

        static void RoleCategoryIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var id = (int)newValue;
            if (control != null)
            {
                control.RoleCategoryId = id;
            }
        }

        public static readonly BindableProperty RoleIdProperty =
            BindableProperty.Create("RoleId", typeof(int), typeof(CandidateAddRoles), default, BindingMode.TwoWay, propertyChanged: RoleIdPropertyChanged);

        public int RoleId
        {
            get => this.GetValue<int>(RoleIdProperty);
            set => SetValue(RoleIdProperty, value);
        }

        static void RoleIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var id = (int)newValue;
            if (control != null)
            {
                control.RoleId = id;
            }
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so SetUIBackground's null check passes
        /// unless null is set explicitly.
        /// </summary>
        public static readonly BindableProperty ImageSelectedStateProperty =
            BindableProperty.Create("ImageSelectedState", typeof(string), typeof(CandidateAddRoles), defaultValue: string.Empty, BindingMode.TwoWay, propertyChanged: ImageSelectedPropertyChanged);

        public string ImageSelectedState
        {
            get => this.GetValue<string>(ImageSelectedStateProperty);
            set { SetValue(ImageSelectedStateProperty, value); }
        }

        static void ImageSelectedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var image = (string)newValue;
            if (control != null)
            {
                control.ImageSelectedState = image;
            }
        }

        public static readonly BindableProperty ImageNormalStateProperty =
            BindableProperty.Create("ImageNormalState", typeof(string), typeof(CandidateAddRoles), defaultValue: null, BindingMode.OneWay, propertyChanged: ImageNormalPropertyChanged);

        public string ImageNormalState
        {
            get => this.GetValue<string>(ImageNormalStateProperty);
            set
            {
                SetValue(ImageNormalStateProperty, value);
                // Shows the normal image at once, even while the tile has the selected look; a
                // later SetUIBackground call with a non-negative value swaps it back to
                // ImageSelectedState.
                CurrentImage = ImageNormalState;
            }
        }

        static void ImageNormalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var image = (string)newValue;
            if (control != null)
            {
                control.ImageNormalState = image;
            }
        }

        /// <summary>
        /// Has no changed callback, so CheckedChanged fires only when the CLR setter runs, as in
        /// CheckExperienceLevel, and not when a binding changes Checked.
        /// </summary>
        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create("Checked", typeof(bool), typeof(CandidateAddRoles), defaultValue: false, BindingMode.OneWay);

        public bool Checked
        {
            get => this.GetValue<bool>(CheckedProperty);
            set
            {
                SetValue(CheckedProperty, value);
                // Raised on every set, including when the value is the same as before.
                CheckedChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Moved by the tap handlers; -1 means nothing selected, and each change refreshes
        /// RoleExperienceText through the callback below.
        /// </summary>
        public static readonly BindableProperty ExperienceIndexProperty =
            BindableProperty.Create("ExperienceIndex", typeof(int), typeof(CandidateAddRoles), defaultValue: -1, BindingMode.OneWay, propertyChanged: ExperienceIndexPropertyChanged);

        public int ExperienceIndex
        {
            get => this.GetValue<int>(ExperienceIndexProperty);
            set
            {
                SetValue(ExperienceIndexProperty, value);
            }
        }

        static void ExperienceIndexPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var image = (int)newValue;
            if (control != null)
            {
                control.ExperienceIndex = image;
                // A label whose text names no Experience member (a level's name) is left as it is.
                // When the level is unchanged the label keeps its text. The text comes from
                // RoleExperiencelevel, not from the index that just changed.
                if (String.IsNullOrWhiteSpace(control.RoleExperienceText.Text) || (Enum.TryParse(control.RoleExperienceText.Text, true, out Experience shown) && control.RoleExperiencelevel != (int)shown))
                    control.RoleExperienceText.Text = ((Experience)control.RoleExperiencelevel).ToString();
            }
        }

        public static readonly BindableProperty ExperienceRoleTextProperty =
            BindableProperty.Create("ExperienceRoleText", typeof(string), typeof(CandidateAddRoles), defaultValue: null, BindingMode.OneWay, propertyChanged: ExperienceRoleTextPropertyChanged);

        public string ExperienceRoleText
        {
            get => this.GetValue<string>(ExperienceRoleTextProperty);
            set
            {
                SetValue(ExperienceRoleTextProperty, value);
            }
        }

        static void ExperienceRoleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CandidateAddRoles;
            var text = (string)newValue;
            if (control != null)
            {
                control.ExperienceRoleText = text;
            }
        }

        /// <summary>
        /// The minimum and maximum both default to 0, so with defaults an increase tap moves the
        /// index from -1 to 0 and further taps do nothing.
        /// </summary>
        public static readonly BindableProperty ExperienceMinValueProperty =
            BindableProperty.Create("ExperienceMinValue", typeof(int), typeof(CandidateAddRoles), defaultValue: default(int), BindingMode.OneWay);

        public int ExperienceMinValue
        {
            get => this.GetValue<int>(ExperienceMinValueProperty);
            set
            {
                SetValue(ExperienceMinValueProperty, value);
            }
        }

        public static readonly BindableProperty ExperienceMaxValueProperty =
            BindableProperty.Create("ExperienceMaxValue", typeof(int), typeof(CandidateAddRoles), defaultValue: default(int), BindingMode.OneWay);

        public int ExperienceMaxValue
        {
            get => this.GetValue<int>(ExperienceMaxValueProperty);
            set
            {
                SetValue(ExperienceMaxValueProperty, value);
            }
        }

        #endregion

        InfoEventArgs _info;
        string _currentImage;

        /// <summary>
        /// Plain CLR property that raises PropertyChanged itself so XAML bindings to the shown
        /// image update; setting an equal value raises nothing.
        /// </summary>
        public string CurrentImage
        {
            get
            {
                return _currentImage;
            }
            set
            {
                if (_currentImage == value)
                    return;

                _currentImage = value;
                OnPropertyChanged(nameof(CurrentImage));
            }
        }

        public event EventHandler<EventArgs<bool>> CheckedChanged;
        public event EventHandler<EventArgs<InfoEventArgs>> LoadRoleInfo;
        /// <summary>
        /// Text looked up in the SVG source by ReplaceStringMap; the icons' black fill is replaced
        /// with the target colour.
        /// </summary>
        const string SvgDefaultColor = "#000000";

        public CandidateAddRoles()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named elements it recolours are created
            // there; at construction the level is still -1, so the tile starts unselected.
            SetUIBackground(RoleExperiencelevel);
        }

        /// <summary>
        /// Any value of zero or more counts as selected; only negatives give the unselected look.
        /// </summary>
        void SetUIBackground(int experienceRoleIndex)
        {
            if (experienceRoleIndex >= 0)
            {
                BackgroundColor = ResourceManager.Instance.GetColor("verditer");
                ReplaceIconColor(infoIcon, Color.White);
                ReplaceIconColor(addRoleExperience, Color.White);
                ReplaceIconColor(substractRoleExperience, Color.White);
                Title.TextColor = Color.White;
                RoleExperienceText.TextColor = Color.White;
                // A null selected image leaves CurrentImage as it was.
                if (ImageSelectedState != null)
                    CurrentImage = ImageSelectedState;
            }
            else
            {
                BackgroundColor = Colors.WhiteColor;
                Title.TextColor = Color.Black;
                RoleExperienceText.TextColor = Color.Black;
                ReplaceIconColor(infoIcon, Color.Gray);
                ReplaceIconColor(addRoleExperience, Colors.IconGreen);
                ReplaceIconColor(substractRoleExperience, Colors.IconGreen);
                CurrentImage = ImageNormalState;
            }
        }

        void ReplaceIconColor(FFImageLoading.Svg.Forms.SvgCachedImage svg, Color color)
        {
            try
            {
                // Assigns a fresh map each time, so the source black is always mapped straight to
                // the new colour and earlier colours are not kept.
                svg.ReplaceStringMap = new Dictionary<string, string>()
                {
                    [SvgDefaultColor] = color.GetHexString()
                };
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so SetUIBackground goes on recolouring the
                // other elements.
                Logger.Log("CandidateRoles > ReplaceIconColor", ex);
            }
        }

        /// <summary>
        /// Runs after each tap change, so Checked and the colouring always match the index the tap
        /// left behind.
        /// </summary>
        private void CheckExperienceLevel()
        {
            // Selected when the index lies within the limits, the minimum and the maximum
            // included. With min 0 and max 3, indexes 0 to 3 set Checked.
            Checked = (ExperienceIndex >= ExperienceMinValue) && ExperienceIndex <= ExperienceMaxValue;

            // Colouring follows ExperienceIndex rather than RoleExperiencelevel.
            SetUIBackground(ExperienceIndex);
        }

        void IntializeRoleText()
        {
            // Reapplied on every title change, together with the text.
            Title.MinimumWidthRequest = 70;
            Title.Text = TitleText;
        }


        /// <summary>
        /// Only raises LoadRoleInfo and changes no state of the control.
        /// </summary>
        void InfoIconTapped(object sender, System.EventArgs e)
        {
            LoadRoleInfo?.Invoke(this, _info);
        }

        void TapDecreaseLevel(object sender, EventArgs e)
        {
            // At or below the minimum the tile is deselected: with min 0 and index 0, a tap sets
            // -1, Checked becomes false and the tile turns white.
            if (ExperienceIndex <= ExperienceMinValue)
            {
                ExperienceIndex = -1;
            }
            else
            {
                // Setting ExperienceIndex goes through its changed callback, which updates the
                // experience label before the tile is repainted.
                ExperienceIndex -= 1;
                // CheckExperienceLevel repaints the background again right after, from the new
                // index.
                BackgroundColor = ResourceManager.Instance.GetColor("verditer");
            }
            CheckExperienceLevel();
        }

        void TapIncreaseLevel(object sender, EventArgs e)
        {
            // At the maximum the tap is ignored and CheckExperienceLevel is not called: with max
            // 3, index 3 stays 3, while from -1 with min 0 the index becomes 0 and Checked turns
            // true.
            if (ExperienceIndex < ExperienceMaxValue)
            {
                ExperienceIndex += 1;
                CheckExperienceLevel();
            }
        }
    }
}
