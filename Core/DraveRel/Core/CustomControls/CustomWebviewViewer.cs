/*
 * Extends the Xamarin.Forms web view with bindable values: a string Uri, a loading-gauge flag that
 * defaults to true, and three delegate slots for refresh, can-go-back and can-go-forward. The
 * delegate slots use OneWayToSource mode, so a delegate assigned on the control is pushed out to
 * the bound view model rather than read from it. The class itself only stores these values.
 */
namespace DraveRel.Core.CustomControls
{
    #region Packages

    using System;
    using Xamarin.Forms;

    #endregion

    #region Class

    /// <summary>
    /// Custom WebView
    /// </summary>
    public class CustomWebviewViewer : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create("Uri", typeof(string), typeof(CustomWebviewViewer), null);
        /// <summary>
        /// Defaults to null until something assigns it on the control, so a bound source that
        /// invokes it before then would call a null Action.
        /// </summary>
        public static BindableProperty RefreshCommandProperty = BindableProperty.Create("RefreshCommand", typeof(Action), typeof(CustomWebviewViewer), null, BindingMode.OneWayToSource, null, null, null, null);
        /// <summary>
        /// Like the refresh slot, both navigation functions start as null and hand each new
        /// delegate to the bound source.
        /// </summary>
        public static BindableProperty CanGoBackFunctionProperty = BindableProperty.Create("CanGoBackFunction", typeof(Func<bool>), typeof(CustomWebviewViewer), null, BindingMode.OneWayToSource, null, null, null, null);
        public static BindableProperty CanGoForwardFunctionProperty = BindableProperty.Create("CanGoForwardFunction", typeof(Func<bool>), typeof(CustomWebviewViewer), null, BindingMode.OneWayToSource, null, null, null, null);
        /// <summary>
        /// Registered as ShowLoadingGauge to match the property below, default true.
        /// </summary>
        public static readonly BindableProperty IsShowLoading = BindableProperty.Create("ShowLoadingGauge", typeof(bool), typeof(CustomWebviewViewer), true);

        public CustomWebviewViewer()
        {
        }
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public Action RefreshCommand
        {
            get { return (Action)GetValue(RefreshCommandProperty); }
            set { SetValue(RefreshCommandProperty, value); }
        }
        public Func<bool> CanGoBackFunction
        {
            get { return (Func<bool>)GetValue(CanGoBackFunctionProperty); }
            set { SetValue(CanGoBackFunctionProperty, value); }
        }
        public Func<bool> CanGoForwardFunction
        {
            get { return (Func<bool>)GetValue(CanGoForwardFunctionProperty); }
            set { SetValue(CanGoForwardFunctionProperty, value); }
        }

        public bool ShowLoadingGauge
        {
            get
            {
                return (bool)this.GetValue(IsShowLoading);
            }

            set
            {
                this.SetValue(IsShowLoading, value);
            }
        }
    }

    #endregion
}
