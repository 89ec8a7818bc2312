/*
 * Draws a horizontal progress bar with SkiaSharp: a gray rounded outline, a white inner track and
 * a green fill whose length is Current scaled against Limit. InitialProgress sets Current
 * directly. A change to Progress instead adds the new value to Current, either at once or through
 * a 1.5-second eased animation when EnableAnimation is true. Each write to Current is capped at
 * Limit and invalidates the surface, so OnPaintSurface redraws from Current on the next pass.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Progress bar class
    /// </summary>
    public class ProgressBar : SKCanvasView
    {
        #region Properties

        /// <summary>
        /// Limit is the value that fills the whole track; OnPaintSurface divides the pixel width by
        /// it, and Current is capped at it.
        /// </summary>
        public static readonly BindableProperty LimitProperty = BindableProperty.Create(nameof(Limit), typeof(float), typeof(ProgressBar), 100f, BindingMode.TwoWay, propertyChanged: OnPropertyChangedInvalidate);
        /// <summary>
        /// Progress works as an increment rather than a position: its new value is added to
        /// Current, so setting it to 20 when Current is 30 moves the bar to 50.
        /// </summary>
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(float), typeof(ProgressBar), 0f, BindingMode.TwoWay, propertyChanged: OnPropertyChangedProgress);
        public static readonly BindableProperty InitialProgressProperty = BindableProperty.Create(nameof(InitialProgress), typeof(float), typeof(ProgressBar), 0f, BindingMode.TwoWay, propertyChanged: OnPropertyChangedInitialProgress);
        public static readonly BindableProperty EnableAnimationProperty = BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ProgressBar), true, BindingMode.TwoWay, propertyChanged: OnPropertyChangedInvalidate);
        /// <summary>
        /// Backing field for Current, the value actually drawn; it is written only through the
        /// Current setter.
        /// </summary>
        private float current;

        /// <summary>
        /// Max bar width value
        /// </summary>
        public float Limit
        {
            get { return (float)GetValue(LimitProperty); }
            set { SetValue(LimitProperty, value); }
        }

        /// <summary>
        /// Progress value
        /// </summary>
        public float Progress
        {
            get { return (float)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        /// <summary>
        /// Progress bar initial value
        /// </summary>
        public float InitialProgress
        {
            get { return (float)GetValue(InitialProgressProperty); }
            set { SetValue(InitialProgressProperty, value); }
        }

        /// <summary>
        /// Is animation enabled
        /// </summary>
        public bool EnableAnimation
        {
            get { return (bool)GetValue(EnableAnimationProperty); }
            set { SetValue(EnableAnimationProperty, value); }
        }

        /// <summary>
        /// Current progress value
        /// </summary>
        protected float Current
        {
            get { return current; }
            set
            {
                // Only the upper bound is enforced, so a negative result is stored as is. With
                // Limit 100, writing 130 stores 100.
                current = value;
                if (current > Limit)
                    current = Limit;
                InvalidateSurface();
            }
        }
        #endregion

        #region Methods

        private static void OnPropertyChangedInvalidate(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (oldvalue != newvalue)
                (bindable as ProgressBar).InvalidateSurface();
        }

        private static void OnPropertyChangedProgress(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (oldvalue != newvalue)
            {
                var control = bindable as ProgressBar;
                var addedvalue = (float)newvalue;
                if (control.EnableAnimation)
                {
                    // Convert.ToUInt32 rounds the float to the nearest whole number and throws
                    // OverflowException for negative values, so animated increments must be
                    // non-negative.
                    control.ProgressTo(Convert.ToUInt32(newvalue));
                }
                else
                {
                    // Without animation the increment is applied in one step, and the Current
                    // setter caps it and triggers a redraw.
                    control.Current += addedvalue;
                }
            }
        }

        /// <summary>
        /// Unlike Progress, InitialProgress replaces Current outright and is never animated; the
        /// pattern match skips any value that is not a boxed float.
        /// </summary>
        private static void OnPropertyChangedInitialProgress(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (oldvalue != newvalue && newvalue is float floatValue)
            {
                var control = bindable as ProgressBar;
                control.Current = floatValue;
            }
        }

        /// <summary>
        /// Animate progress bar changes
        /// </summary>
        /// <param name="length">length of animated presentation</param>
        private void ProgressTo(uint length)
        {
            // The animation runs from the Current value at call time to that value plus length, so
            // length is the amount added, not a duration; each tick writes Current and redraws.
            var _animation = new Animation(v => Current = (float)v, Current, Current + length, Easing.SinInOut);
            // The animation ticks every 16 ms over a fixed 1500 ms, and the finished callback
            // drops the local reference.
            _animation.Commit(this, nameof(Current), 16, 1500, null, (l, c) => { _animation = null; });
        }
        #endregion

        #region Events

        /// <summary>
        /// Method invoked before Paint events utilized to PaintSurface Draw Events
        /// </summary>
        /// <param name="e">Surface Draw parameters</param>
        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKCanvas canvas = e.Surface.Canvas;
            var width = Width;
            var roundRectCorner = 6.4f;
            var top = 2f;
            var left = 2f;
            // The scale is canvas pixels per layout unit, so the 6.4 corner radius and 2 inset
            // stay the same visual size on any screen density.
            var scale = CanvasSize.Width / (float)width;
            roundRectCorner = roundRectCorner * scale;
            left = left * scale;
            top = top * scale;
            // The scale maps progress values to pixels. For example, with a 600-pixel canvas and
            // Limit 100, a Current of 50 gives currentProgress 300.
            var scaleX = info.Width / Limit;
            var currentProgress = Current * scaleX;

            int heightToolbar = e.Info.Height;

            canvas.Clear();

            // Background bar
            var boundsRectBackground = new SKRect(0, 0, info.Width, heightToolbar);
            var roundRectBackground = new SKRoundRect(boundsRectBackground);

            // progress gren bar
            var boundsRect = new SKRect(left, top, currentProgress - left, heightToolbar - top);
            // The green fill ends at currentProgress minus the inset, so at Current equal to Limit
            // its right edge lines up with the white track's right edge.
            var roundRect = new SKRoundRect(boundsRect);

            // progress background bar
            var boundsRect2 = new SKRect(left, top, info.Width - left, heightToolbar - top);
            var roundRect2 = new SKRoundRect(boundsRect2);

            // SkiaSharp radii run upper-left, upper-right, lower-right, lower-left, so only the
            // fill's left end is rounded and its leading edge stays square.
            roundRect.SetRectRadii(roundRect.Rect, new SKPoint[] {
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(0,0),
                                                new SKPoint(0,0),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                });

            roundRect2.SetRectRadii(roundRect2.Rect, new SKPoint[] {
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                });

            roundRectBackground.SetRectRadii(roundRectBackground.Rect, new SKPoint[] {
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                new SKPoint(roundRectCorner,roundRectCorner),
                                                });

            var paint = new SKPaint
            {
                Color = SkiaSharp.Views.Forms.Extensions.ToSKColor(Colors.LegalGray),
                IsAntialias = true,
                Style = SKPaintStyle.Fill,
                StrokeCap = SKStrokeCap.Round
            };

            var paint1 = new SKPaint
            {
                Color = SkiaSharp.Views.Forms.Extensions.ToSKColor(Colors.ProgressGreenBar),
                IsAntialias = true,
                StrokeCap = SKStrokeCap.Round
            };

            var paint2 = new SKPaint
            {
                Color = SKColors.White,
                IsAntialias = true,
                StrokeCap = SKStrokeCap.Round
            };

            // Drawing order matters: the gray rectangle fills the whole canvas, the inset white
            // track covers all of it but a 2-unit border, and the fill is painted on top.
            canvas.DrawRoundRect(roundRectBackground, paint);
            canvas.DrawRoundRect(roundRect2, paint2);
            // At zero progress the fill rectangle would have a right edge left of its left edge,
            // so it is only drawn when there is positive progress.
            if (currentProgress > 0)
                canvas.DrawRoundRect(roundRect, paint1);
        }



        #endregion

    }
}
