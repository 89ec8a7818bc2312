// Stand-in for Lottie.Forms.AnimationView: keeps its animation name and flags; playing runs a short timer (Device.StartTimer) and, unless it loops, raises OnFinish at its end. Nothing is drawn; as the renderer does, auto-play waits for the view's page to be on screen.
using System;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        /// <summary>How long one run of an animation takes here.</summary>
        public static readonly TimeSpan RunTime = TimeSpan.FromMilliseconds(500);

        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null,
            propertyChanged: (b, o, n) => ((AnimationView)b).PlayIfAuto());
        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false,
            propertyChanged: (b, o, n) => ((AnimationView)b).PlayIfAuto());
        public static readonly BindableProperty LoopProperty = BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AnimationView), false);

        int run;
        Page page;
        bool onScreen;

        public event EventHandler OnFinish;

        public string Animation { get => (string)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }
        public bool Loop { get => (bool)GetValue(LoopProperty); set => SetValue(LoopProperty, value); }
        public bool IsPlaying { get; private set; }

        /// <summary>Starts a run; a looping animation plays while the view is shown, any other raises OnFinish after RunTime.</summary>
        public void Play()
        {
            var thisRun = ++run;
            IsPlaying = true;
            if (Loop)
                return;
            Device.StartTimer(RunTime, () =>
            {
                if (thisRun != run)
                    return false;
                IsPlaying = false;
                OnFinish?.Invoke(this, EventArgs.Empty);
                return false;
            });
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null)
            {
                run++;
                IsPlaying = false;
            }
            Element e = Parent;
            while (e != null && !(e is Page)) e = e.Parent;
            if (page == null && e is Page p)
            {
                page = p;
                page.Appearing += (s, a) => { onScreen = true; PlayIfAuto(); };
                page.Disappearing += (s, a) => onScreen = false;
            }
            PlayIfAuto();
        }

        void PlayIfAuto()
        {
            if (AutoPlay && Parent != null && onScreen && !string.IsNullOrEmpty(Animation) && !IsPlaying)
                Play();
        }
    }
}
