using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A hidden view behind which the platform renderer opens the cloud document picker when
    /// Selected is set; the renderer hands the chosen file's path to InvokeAction.
    /// </summary>
    public class CloudButton : View
    {
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(nameof(Selected), typeof(bool), typeof(CloudButton), false);

        private Action<string> action;

        /// <summary>
        /// Tells the picker to offer CV documents rather than certificates.
        /// </summary>
        public bool isCVSelected { get; set; }

        public bool Selected
        {
            get => (bool)GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        public void RegisterAction(Action<string> callback)
        {
            action = callback;
        }

        public void InvokeAction(string fileName)
        {
            Selected = false;
            action?.Invoke(fileName);
        }
    }
}
