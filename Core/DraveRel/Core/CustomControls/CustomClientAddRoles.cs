/*
 * Shows one selectable role tile: a background image with a title, an info icon and a
 * minus/count/plus row, all stacked in one column of a four-row grid. Taps on the image area or
 * the plus holder call Add, and taps on the minus holder call Sub. Both change CountValue and then
 * set Checked from whether the count is above zero. A real change of Checked swaps the image
 * between the selected and normal files, turns the text white or black, and resets the count to 1
 * or 0. Tapping the info area raises LoadRoleInfo.
 */
using Core.Helpers;
using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    #region CustomClientAddRoles
    public class CustomClientAddRoles : Grid
    {
        #region Events
        /// <summary>
        /// Raised from the info-area tap, with the control as sender and the info object created in
        /// the constructor.
        /// </summary>
        public event EventHandler<EventArgs<InfoEventArgs>> LoadRoleInfo;
        /// <summary>
        /// This is a public delegate field rather than an event, so outside code can both assign
        /// and invoke it directly.
        /// </summary>
        public EventHandler<EventArgs<EventArgs>> CloseRoleInfo;
        #endregion

        #region BindableProperties
        
        /// <summary>
        /// Default false. The typed callback handleImageSwitch runs when the stored value changes,
        /// and it swaps the image, the colours and the count.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create<CustomClientAddRoles, bool>(p => p.Checked, false, BindingMode.OneWay, null, handleImageSwitch);
        public static readonly BindableProperty ImageSelectedStateProperty = BindableProperty.Create<CustomClientAddRoles, string>(p => p.ImageSelectedState, null, BindingMode.OneWay, null, ImageSelectedPropertyChanged);
        public static readonly BindableProperty ImageNormalStateProperty = BindableProperty.Create<CustomClientAddRoles, string>(p => p.ImageNormalState, null, BindingMode.OneWay, null, ImageNormalPropertyChanged);
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create<CustomClientAddRoles, string>(p => p.TitleText, null, BindingMode.OneWay, null, TitleTextPropertyChanged);
        public static readonly BindableProperty RoleIdProperty = BindableProperty.Create("RoleId", typeof(int), typeof(CustomClientAddRoles), 0, BindingMode.OneWay, null, RoleIdPropertyChanged);
        public static readonly BindableProperty RoleCategoryIdProperty = BindableProperty.Create("RoleCategoryId", typeof(int), typeof(CustomClientAddRoles), 0, BindingMode.OneWay, null, RoleCategoryIdPropertyChanged);
        /// <summary>
        /// Default 1 with no change callback, so the label follows only writes made through the
        /// CountValue setter, which calls IntializeCount.
        /// </summary>
        public static readonly BindableProperty CountValueProperty = BindableProperty.Create<CustomClientAddRoles, int>(p => p.CountValue, 1, BindingMode.OneWay, null, null);
        
        /// <summary>
        /// Bound values go into the property store directly. Each of these callbacks feeds the new
        /// value back through the CLR setter so that the setter's side effects run, such as
        /// intialize(false) for the normal image or intializeText for the title. The second
        /// SetValue stores an equal value, so the callback does not fire again.
        /// </summary>
        private static void ImageSelectedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var strImageSelectedState = (string)newValue;
            if (ctrl != null)
            {
                ctrl.ImageSelectedState = strImageSelectedState;
            }
        }
        private static void ImageNormalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var strImageNormalState = (string)newValue;
            if (ctrl != null)
            {
                ctrl.ImageNormalState = strImageNormalState;
            }
        }
        private static void TitleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var titleText = (string)newValue;
            if (ctrl != null)
            {
                ctrl.TitleText = titleText;
            }
        }
        private static void RoleCategoryIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var roleCategoryId = (int)newValue;
            if (ctrl != null)
            {
                ctrl.RoleCategoryId = roleCategoryId;
            }
        }
        private static void RoleIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var roleId = (int)newValue;
            if (ctrl != null)
            {
                ctrl.RoleId = roleId;
            }
        }
        private static void CountValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = bindable as CustomClientAddRoles;
            var countValue = (int)newValue;
            if (ctrl != null)
            {
                ctrl.CountValue = countValue;
            }
        }

        #endregion

        #region defination
        /// <summary>
        /// Raised on every write to Checked, after the value is stored, even when the written value
        /// equals the old one.
        /// </summary>
        public event EventHandler<EventArgs<bool>> CheckedChanged;
        public Grid ImageAndLabelHolder, ButtonAndCountHolder, AddButtonHolder, SubstractButtonHolder;
        public Image ImageButton;
        public string RoleName;
        
        public CustomLabel Title, WappedTitle;
        public Label CountLabel;
        public bool Checked
        {
            get { return this.GetValue<bool>(CheckedProperty); }
            set
            {
                // SetValue runs handleImageSwitch only when the value actually changes. Writing
                // true while already checked therefore leaves a count above 1 untouched, though
                // CheckedChanged below still fires.
                SetValue(CheckedProperty, value);
                var handler = CheckedChanged;
                if (handler != null) handler.Invoke(this, value);
            }
        }
        public string ImageSelectedState
        {
            get { return this.GetValue<string>(ImageSelectedStateProperty); }
            set { SetValue(ImageSelectedStateProperty, value); }
        }
        public string ImageNormalState
        {
            get { return this.GetValue<string>(ImageNormalStateProperty); }
            // Setting the normal image always calls intialize(false). This gives the tile the
            // unselected look and a count of 0 even while Checked stays true.
            set { SetValue(ImageNormalStateProperty, value); intialize(false); }
        }
        public string TitleText
        {
            get { return this.GetValue<string>(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); intializeText(); }
        }
        public int RoleId
        {
            get { return this.GetValue<int>(RoleIdProperty); }
            set { SetValue(RoleIdProperty, value); }
        }
        public int RoleCategoryId
        {
            get { return this.GetValue<int>(RoleCategoryIdProperty); }
            set { SetValue(RoleCategoryIdProperty, value); }
        }
        public int CountValue
        {
            get { return this.GetValue<int>(CountValueProperty); }
            // The count is not clamped here, so any value, negative included, is stored and shown
            // in the label.
            set { SetValue(CountValueProperty, value); IntializeCount(); }
        }
        public string WrapTitle1, WrapTitle2;
        #endregion
        /// <summary>
        /// Turning on applies the selected look and sets the count to 1. Turning off from true
        /// applies the normal look and sets the count to 0.
        /// </summary>
        private static void handleImageSwitch(BindableObject bindable, bool oldValue, bool newValue)
        {
            if (newValue)
            {
                var ctrl = ((CustomClientAddRoles)bindable);
                ctrl.intialize(true);
            }
            else if (oldValue)
            {
                var ctrl = ((CustomClientAddRoles)bindable);
                ctrl.intialize(false);
            }
        }

        #region Constructor
        public CustomClientAddRoles()
        {
            // The default is already false, so no callback or image load happens, and
            // CheckedChanged has no subscribers yet.
            Checked = false;
            ImageButton = new Image();
            ImageButton.Aspect = Aspect.AspectFit;
            Title = new CustomLabel();
            
            WappedTitle = new CustomLabel();
       
            CountLabel = new CustomLabel();
            ButtonAndCountHolder = new Grid();
            AddButtonHolder = new Grid();
            SubstractButtonHolder = new Grid();
            ImageAndLabelHolder = new Grid();
            // The tile starts hidden until something sets IsVisible.
            IsVisible = false;
           
            
            // CountValue still holds its default of 1 here, so the label reads "1" until
            // CountValue = 0 at the end of the constructor rewrites it to "0".
            CountLabel.Text = CountValue.ToString();
            // The star weights sum to 0.99. At the requested height of 145, the rows come to about
            // 73, 22, 1.5 and 48 units: image and title, title, wrapped title, then the count row.
            this.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.5, GridUnitType.Star) });
            this.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.15, GridUnitType.Star) });
            this.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.01, GridUnitType.Star) });
            this.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0.33, GridUnitType.Star) });
            this.RowSpacing = 0;
           

            // The zero-width outer columns collapse. That leaves minus, count and plus at 35%, 30%
            // and 35% of the row width.
            ButtonAndCountHolder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0, GridUnitType.Star) });
            ButtonAndCountHolder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3.5, GridUnitType.Star) });
            ButtonAndCountHolder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3, GridUnitType.Star) });
            ButtonAndCountHolder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3.5, GridUnitType.Star) });
            ButtonAndCountHolder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0, GridUnitType.Star) });
            ButtonAndCountHolder.RowSpacing = 0;


            var countGrid = new Grid();
            countGrid.Children.Add(CountLabel);
            countGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            countGrid.VerticalOptions = LayoutOptions.FillAndExpand;
           
            // The image and titles are added after ImageAndLabelHolder and so lie above it. They
            // ignore input so that taps fall through to its Add recognizer.
            ImageButton.InputTransparent = true;
            Title.InputTransparent = true;
           
            WappedTitle.InputTransparent = true;
            TapGestureRecognizer Addtapstap = new TapGestureRecognizer();
            Addtapstap.Tapped += (s, e) => {
                Add();
            };
            AddButtonHolder.GestureRecognizers.Add(Addtapstap);
            AddButtonHolder.BackgroundColor = Color.Transparent;
            // Sharing this recognizer makes a tap on the tile body act like the plus button.
            ImageAndLabelHolder.GestureRecognizers.Add(Addtapstap);
            TapGestureRecognizer Subtapstap = new TapGestureRecognizer();
            Subtapstap.Tapped += (s, e) => {
                Sub();
            };
            SubstractButtonHolder.GestureRecognizers.Add(Subtapstap);
            SubstractButtonHolder.BackgroundColor = Color.Transparent;
            infoImage = new Image();

            Grid InfoIconGrid = new Grid();
            info = new InfoEventArgs();
            roleDetailInfoGrid = new Grid();
            infoImage.Source = "infoprofile.png";
            infoImage.HeightRequest = 25;
            infoImage.WidthRequest = 25;
            infoImage.Margin = new Thickness(0, 7, 7, 0);
            infoImage.HorizontalOptions = LayoutOptions.EndAndExpand;
            infoImage.VerticalOptions = LayoutOptions.Start;
            infoImage.BackgroundColor = Color.Transparent;
            // The icon ignores input. The 40 by 40 InfoIconGrid placed over the same rows after it
            // catches the tap instead, giving a larger target than the 25 by 25 image.
            infoImage.InputTransparent = true;
            InfoIconGrid.HorizontalOptions = LayoutOptions.EndAndExpand;
            InfoIconGrid.VerticalOptions = LayoutOptions.Start;
            InfoIconGrid.WidthRequest = 40;
            InfoIconGrid.HeightRequest = 40;
            InfoIconGrid.BackgroundColor = Color.Transparent;
            TapGestureRecognizer openInfo = new TapGestureRecognizer();
            openInfo.Tapped += (s, e) => {
                var handler = LoadRoleInfo;
                if (handler != null)
                    handler.Invoke(this, info);
            };

            InfoIconGrid.GestureRecognizers.Add(openInfo);

            // Later children lie on top, so InfoIconGrid takes taps in its corner before
            // ImageAndLabelHolder beneath it.
            ButtonAndCountHolder.Children.Add(SubstractButtonHolder, 1, 0);
            ButtonAndCountHolder.Children.Add(countGrid, 2, 0);
            ButtonAndCountHolder.Children.Add(AddButtonHolder, 3, 0);
            // ImageAndLabelHolder spans only rows 0 to 2, so taps in the count row reach the minus
            // and plus holders rather than the body recognizer.
            this.Children.Add(ImageAndLabelHolder, 0, 1, 0, 3);
            this.Children.Add(ImageButton, 0, 1, 0, 4);
            this.Children.Add(Title, 0, 1);
            Title.VerticalTextAlignment = TextAlignment.End;
            Title.VerticalOptions = LayoutOptions.End;
            this.Children.Add(WappedTitle, 0, 2);
            this.Children.Add(ButtonAndCountHolder, 0, 3);
            this.Children.Add(infoImage, 0, 1, 0, 3);
            this.Children.Add(InfoIconGrid, 0, 1, 0, 3);
            this.RowSpacing = 0;
            this.ColumnSpacing = 0;
            Title.TextColor = Color.Black;
            WappedTitle.TextColor = Color.Black;

            this.HeightRequest = 145;
            this.WidthRequest = 250;

            ImageButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            ImageButton.VerticalOptions = LayoutOptions.FillAndExpand;
            Title.HorizontalOptions = LayoutOptions.Center;
            Title.VerticalOptions = LayoutOptions.End;
            WappedTitle.HorizontalOptions = LayoutOptions.Center;
            WappedTitle.VerticalOptions = LayoutOptions.Start;
            BackgroundColor = Color.Transparent;

            Title.FontFamily = "Avenir Next";
            WappedTitle.FontFamily = "Avenir Next";

            Title.TextColor = Color.FromHex("#040404");
            Title.FontSize = 11;
            WappedTitle.FontSize = 12;
            WappedTitle.TextColor = Color.FromHex("#040404");

            CountLabel.TextColor = Color.FromHex("#040404");

            CountLabel.HorizontalOptions = LayoutOptions.Center;
            CountLabel.VerticalOptions = LayoutOptions.Center;
            CountLabel.VerticalTextAlignment = TextAlignment.Center;
            CountLabel.HorizontalTextAlignment = TextAlignment.Center;

            // The non-empty test runs first, so a width is converted only when one was stored.
            // Below 400 the count label is lifted by 15 units.
            if (Settings.getSettings("ScreenWidth") != "" && Convert.ToInt32(Settings.getSettings("ScreenWidth")) < 400)
            {
                CountLabel.Margin = new Thickness(0, -15, 0, 0);
            }
            BackgroundColor = Color.Transparent;
            Checked = false;
            // Writing through the setter updates the label to "0". No image is assigned until
            // ImageNormalState is set or Checked changes.
            this.CountValue = 0;

        }
        #endregion
        #region method
        /// <summary>
        /// Each call flips Checked, so handleImageSwitch always runs and the count is reset to 1 or
        /// 0.
        /// </summary>
        public void buttonClicked()
        {
            if (!Checked)
            {
                Checked = true;
            }
            else
            {
                Checked = false;
            }
        }
        /// <summary>
        /// Called both on selection changes and from the ImageNormalState setter.
        /// </summary>
        private void intialize(bool CheckedState)
        {
            if (CheckedState)
            {
                if (ImageButton.Source != null)
                    ImageButton.Source.ClearValue(ImageSelectedStateProperty);
                ImageButton.Source = null;
                ImageButton.Source = ImageSource.FromFile(ImageSelectedState);
                Title.TextColor = Color.White;
                WappedTitle.TextColor = Color.White;
                CountLabel.TextColor = Color.White;
                // Assigning through the CountValue setter also refreshes the label.
                CountValue = 1;
            }
            else
            {
                if (ImageButton.Source != null)
                    ImageButton.Source.ClearValue(ImageNormalStateProperty);
                ImageButton.Source = null;
                ImageButton.Source = ImageSource.FromFile(ImageNormalState);
                Title.TextColor = Color.Black;
                WappedTitle.TextColor = Color.Black;
                CountLabel.TextColor = Color.Black;
                CountValue = 0;
            }

        }
        private void IntializeCount()
        {
            CountLabel.Text = CountValue.ToString();
        }
        #endregion
        /// <summary>
        /// Examples: unchecked at 0, Add makes 1 and sets Checked, whose callback sets the count to
        /// 1 again. Checked at 2, Add makes 3, and the unchanged Checked keeps it. Unchecked at 4,
        /// Add makes 5, but the switch to checked resets it to 1.
        /// </summary>
        public void Add()
        {
            CountValue = CountValue + 1;
            if (CountValue > 0)
            {
                // The white icon matches the white text of the selected look.
                if (infoImage != null)
                    infoImage.Source = "info_white.png";
                Checked = true;
            }
            // Reachable only when the count was below 0 before the increment, for example -1
            // becoming 0.
            if (CountValue < 1)
            {
                if (infoImage != null)
                    infoImage.Source = "infoprofile.png";
                Checked = false;
            }
        }
        /// <summary>
        /// The count never drops below 0 here. Examples: 2 becomes 1 and stays checked. 1 becomes
        /// 0, the icon turns back and Checked goes false, whose callback sets 0 again. 0 stays 0
        /// and leaves the tile unchecked.
        /// </summary>
        public void Sub()
        {
            if (CountValue > 0)
            {
                CountValue = CountValue - 1;
            }
            if (CountValue > 0)
            {
                if (infoImage != null)
                    infoImage.Source = "info_white.png";
                Checked = true;
            }
            if (CountValue < 1)
            {
                if (infoImage != null)
                    infoImage.Source = "infoprofile.png";
                Checked = false;
            }
        }
        /// <summary>
        /// Created once in the constructor and passed with every info tap.
        /// </summary>
        InfoEventArgs info;
        Grid roleDetailInfoGrid;
        Image infoImage;
        /// <summary>
        /// Runs from the TitleText setter, and so also for bound titles by way of
        /// TitleTextPropertyChanged.
        /// </summary>
        private void intializeText()
        {
            Title.MinimumWidthRequest = 70;
            Title.Text = TitleText;
        }
    }
    #endregion
}
