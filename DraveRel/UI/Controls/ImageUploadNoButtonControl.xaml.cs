/*
 * A Xamarin.Forms view that shows an upload icon and caption chosen by a bindable State, and
 * passes taps to a bindable Command. Property-change callbacks can fire before InitializeComponent
 * has created the named XAML elements. In that case the update is queued in
 * _methodsToCallAfterInit, and the constructor replays it after InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageUploadNoButtonControl : ContentView
    {
        #region Dependency Properties

        /// <summary>
        /// Setting Command hands it to the tap recognizer through UpdateCommand.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(ImageUploadNoButtonControl),
            propertyChanged: (bindable, _, __) => ((ImageUploadNoButtonControl)bindable).UpdateCommand()
        );

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        
        /// <summary>
        /// Defaults to Ready. Any change runs UpdateState, which picks the matching image and
        /// caption.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create(
            nameof(State),
            typeof(UploadStateEnum),
            typeof(ImageUploadNoButtonControl),
            UploadStateEnum.Ready,
            propertyChanged: (bindable, _, __) => ((ImageUploadNoButtonControl)bindable).UpdateState()
        );

        public UploadStateEnum State
        {
            get => (UploadStateEnum)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        #endregion


        /// <summary>
        /// Holds updates deferred while the XAML elements were still null. Each deferring callback
        /// adds a delegate for itself.
        /// </summary>
        private readonly IList<Action> _methodsToCallAfterInit = new List<Action>();

        public ImageUploadNoButtonControl()
        {
            InitializeComponent();

            UpdateUiAfterInit();
        }

        private void UpdateUiAfterInit()
        {
            // Distinct keeps one entry per queued method, since delegate equality compares target
            // and method. Each deferred update then runs once and reads the property's current
            // value, not the value at queue time.
            foreach (var method in _methodsToCallAfterInit.Distinct())
                method?.Invoke();
        }

        private void UpdateCommand()
        {
            // TapRecognizer stays null until InitializeComponent runs.
            if (TapRecognizer == null)
            {
                _methodsToCallAfterInit.Add(UpdateCommand);
                return;
            }

            TapRecognizer.Command = Command;
        }

        private void UpdateState()
        {
            if (UploadImage == null || UploadLabel == null)
            {
                _methodsToCallAfterInit.Add(UpdateState);
                return;
            }

            // A State value other than the four listed leaves the image and text unchanged.
            switch (State)
            {
                case UploadStateEnum.Ready:
                    UploadImage.Source = "UploadCircle.svg";
                    UploadLabel.Text = "Upload";
                    break;
                case UploadStateEnum.Uploading:
                    UploadImage.Source = "loading.svg";
                    UploadLabel.Text = "Loading...";
                    break;
                case UploadStateEnum.Success:
                    UploadImage.Source = "success_check.svg";
                    UploadLabel.Text = "Uploaded";
                    break;
                case UploadStateEnum.Error:
                    UploadImage.Source = "FilledInfo.svg";
                    UploadLabel.Text = "Try again";
                    break;
            }
        }
    }
}
