// Stands in for Rg.Plugins.Popup PopupPage, its animation types and enums.
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup.Enums
{
    /// <summary>Where a popup moves in from / out to.</summary>
    public enum MoveAnimationOptions { Center, Left, Right, Top, Bottom }

    /// <summary>Sides that get the system padding.</summary>
    [Flags]
    public enum PaddingSide { Left = 1, Top = 2, Right = 4, Bottom = 8, All = Left | Top | Right | Bottom }
}

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    /// <summary>An animation a popup runs when shown and hidden (the text screen shows none).</summary>
    public interface IPopupAnimation { }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>Scale-and-move animation settings of a popup.</summary>
    public class ScaleAnimation : IPopupAnimation
    {
        /// <summary>Move-in side.</summary>
        public MoveAnimationOptions PositionIn { get; set; }
        /// <summary>Move-out side.</summary>
        public MoveAnimationOptions PositionOut { get; set; }
        /// <summary>Start scale.</summary>
        public double ScaleIn { get; set; } = 0.8;
        /// <summary>End scale.</summary>
        public double ScaleOut { get; set; } = 0.8;
        /// <summary>Show duration (ms).</summary>
        public uint DurationIn { get; set; } = 200;
        /// <summary>Hide duration (ms).</summary>
        public uint DurationOut { get; set; } = 200;
        /// <summary>Show easing.</summary>
        public Easing EasingIn { get; set; } = Easing.Linear;
        /// <summary>Hide easing.</summary>
        public Easing EasingOut { get; set; } = Easing.Linear;
        /// <summary>Whether the background fades too.</summary>
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>A page shown above the current page by <see cref="PopupNavigation"/>.</summary>
    public class PopupPage : ContentPage
    {
        /// <summary>Bindable <see cref="Animation"/>.</summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null);
        /// <summary>Bindable <see cref="HasSystemPadding"/>.</summary>
        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);
        /// <summary>Bindable <see cref="SystemPaddingSides"/>.</summary>
        public static readonly BindableProperty SystemPaddingSidesProperty =
            BindableProperty.Create(nameof(SystemPaddingSides), typeof(PaddingSide), typeof(PopupPage), PaddingSide.All);
        /// <summary>Bindable <see cref="CloseWhenBackgroundIsClicked"/>.</summary>
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);
        /// <summary>Bindable <see cref="BackgroundInputTransparent"/>.</summary>
        public static readonly BindableProperty BackgroundInputTransparentProperty =
            BindableProperty.Create(nameof(BackgroundInputTransparent), typeof(bool), typeof(PopupPage), false);

        /// <summary>Show/hide animation.</summary>
        public IPopupAnimation Animation { get => (IPopupAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        /// <summary>Whether the system bars' padding is added.</summary>
        public bool HasSystemPadding { get => (bool)GetValue(HasSystemPaddingProperty); set => SetValue(HasSystemPaddingProperty, value); }
        /// <summary>Sides that get the system padding.</summary>
        public PaddingSide SystemPaddingSides { get => (PaddingSide)GetValue(SystemPaddingSidesProperty); set => SetValue(SystemPaddingSidesProperty, value); }
        /// <summary>Whether a background click closes the popup.</summary>
        public bool CloseWhenBackgroundIsClicked { get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty); set => SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        /// <summary>Whether clicks pass through the background.</summary>
        public bool BackgroundInputTransparent { get => (bool)GetValue(BackgroundInputTransparentProperty); set => SetValue(BackgroundInputTransparentProperty, value); }

        /// <summary>Raised when the background (outside the content) is clicked.</summary>
        public event EventHandler BackgroundClicked;

        /// <summary>Back button: false lets the popup close, true keeps it.</summary>
        protected override bool OnBackButtonPressed() => false;

        /// <summary>Background click: returns whether the popup closes.</summary>
        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        /// <summary>Delivers a background click; closes the popup when <see cref="OnBackgroundClicked"/> says so.</summary>
        public async void SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            if (OnBackgroundClicked())
                await PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}
