/*
 * Ties a view's visibility to two bindable switches: the view is faded in while they are true and
 * faded out, then hidden, while they are false. On attach the behavior takes the view's binding
 * context and follows its changes, so its properties bind to the view model. It then applies the
 * current state at once, without animation; later changes to IsToggled animate.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Behaviors
{
    /// <summary>
    /// Fades its view in (shown) while IsToggled is true and out (then hidden) while it is false,
    /// over AnimationLength milliseconds. Toggle is the same switch under another name. The
    /// behavior takes its view's binding context, so both can be bound to the view model.
    /// </summary>
    public class FadeInOutBehavior : Behavior<View>
    {
        public static readonly BindableProperty IsToggledProperty =
            BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(FadeInOutBehavior), false,
                propertyChanged: (b, o, n) => ((FadeInOutBehavior)b).Fade((bool)n, true));

        /// <summary>
        /// Setting Toggle only copies its value into IsToggled, whose own callback runs the fade,
        /// so binding either one has the same effect.
        /// </summary>
        public static readonly BindableProperty ToggleProperty =
            BindableProperty.Create(nameof(Toggle), typeof(bool), typeof(FadeInOutBehavior), false,
                propertyChanged: (b, o, n) => ((FadeInOutBehavior)b).IsToggled = (bool)n);

        public static readonly BindableProperty AnimationLengthProperty =
            BindableProperty.Create(nameof(AnimationLength), typeof(uint), typeof(FadeInOutBehavior), 250u);

        private View view;

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }

        public bool Toggle { get => (bool)GetValue(ToggleProperty); set => SetValue(ToggleProperty, value); }

        public uint AnimationLength { get => (uint)GetValue(AnimationLengthProperty); set => SetValue(AnimationLengthProperty, value); }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            // A view that starts off is hidden with opacity 0 at once, and one that starts on is
            // shown with opacity 1.
            Fade(IsToggled, false);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            view = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, System.EventArgs e)
        {
            BindingContext = view.BindingContext;
        }

        private async void Fade(bool show, bool animate)
        {
            // Values that change before attaching or after detaching are stored but move nothing.
            if (view == null) return;

            if (show) view.IsVisible = true;
            if (animate)
                await view.FadeTo(show ? 1 : 0, AnimationLength);
            else
                view.Opacity = show ? 1 : 0;
            // IsToggled is read again after the fade ends: if it turned back on during a fade-out,
            // the view stays visible.
            if (!show && !IsToggled) view.IsVisible = false;
        }
    }
}
