using System;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Wraps one Content view. Pinches scale it about its top-left corner, and pans move it within
    /// bounds. XOffset and YOffset hold the translation at the end of the last gesture and are the
    /// base for the next one.
    /// </summary>
    public class PinchAndPanContainer : ContentView
    {
        /// Initial pinch gesture scale.
        double _startScale = 1;

        /// Pan gesture object.
        readonly PanGestureRecognizer _panGesture;

        /// Pinch gesture object.
        readonly PinchGestureRecognizer _pinchGesture;

        /// Y offset.
        public double YOffset { get; private set; }

        /// X offset.
        public double XOffset { get; private set; }

        /// Current zoom scale.
        public double CurrentScale { get; private set; } = 1;

        public PinchAndPanContainer()
        {
            /// Create and add pinch gesture recognizer.
            _pinchGesture = new PinchGestureRecognizer();
            _pinchGesture.PinchUpdated += onPinchUpdated;
            GestureRecognizers.Add(_pinchGesture);

            /// Create and add pan gesture recognizer.
            _panGesture = new PanGestureRecognizer();
            _panGesture.PanUpdated += onPanUpdated;
            GestureRecognizers.Add(_panGesture);
        }

        /// <summary>
        /// Animate contents to new zoom scale and position based on input location.
        /// </summary>
        /// <param name="fieldPosition">
        /// The position for the zoom and pan animation to target. This is relative to the page coordinates.
        /// </param>
        public void ZoomForFocus(Point fieldPosition)
        {
            // set the anchor for the scale transformation to the top left corner of the page
            Content.AnchorX = 0;
            Content.AnchorY = 0;


            // reset current zoom scale to 2
            if (CurrentScale != 2)
            {
                // pinch form the current to smallest scale
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Started));
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Running, 0, new Point(0, 0)));
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Completed));

                // then pinch to new scale (zooming in doesn't affect translation because of the above code when the zoom is completed)
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Started));
                // set the translation because there is no "TranslationX" property on pinch updated event
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Running, 2, new Point(Content.TranslationX, Content.TranslationY)));
                onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Completed));
            }

            // translation values need to be inverted (multiplied by -1) to counter the inverted coordinates system
            var x = -fieldPosition.X * 1.5;
            var y = -fieldPosition.Y * 1.5;

            // pan to new field
            Content.TranslateTo(x, y, 250, Easing.CubicInOut);
            Content.TranslationX = x;
            Content.TranslationY = y;

            // x and y offsets need to remain unchanged between zooms because the pan gesture also uses them
            XOffset = Content.TranslationX;
            YOffset = Content.TranslationY;
        }

        public void ZoomIn(object sender = null, EventArgs e = null)
        {
            // maximum zoom is 3x
            if (CurrentScale > 3)
            {
                return;
            }

            // Scale 1.5 adds half the starting scale, so 2 becomes 3. (0.5, 0.5) is the centre,
            // given as a fraction of the view.
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Started));
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Running, 1.5, new Point(0.5, 0.5)));
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Completed));
        }

        public void ZoomOut(object sender = null, EventArgs e = null)
        {
            // minimum zoom is 1x (emulate zooming out to contents original size)
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Started));
            // Scale 0.5 subtracts half the starting scale, so 3 becomes 1.5. From 1.5 the result
            // of 0.75 is raised to the floor of 1.
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Running, 0.5, new Point(0.5, 0.5)));
            onPinchUpdated(this, new PinchGestureUpdatedEventArgs(GestureStatus.Completed));
        }

        /// <summary>
        /// Running reads _startScale, which only Started sets, and only Completed stores the
        /// offsets. Callers here always send Started, Running and Completed in that order.
        /// </summary>
        private void onPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            switch (e.Status)
            {
                /// <summary>
                /// Pinch gesture has started.
                /// </summary>
                case GestureStatus.Started:
                    // store the current scale in case the pinch gesture doesn't complete (i.e. it is canceled or failed)
                    _startScale = Content.Scale;

                    // set the anchor for the scale transformation to the top left corner of the page
                    Content.AnchorX = 0;
                    Content.AnchorY = 0;
                    break;

                /// <summary>
                /// Pinch gesture is in progress.
                /// </summary>
                case GestureStatus.Running:
                    // increment current scale by the pinch gesture scale delta
                    CurrentScale += (e.Scale - 1) * _startScale;

                    // check that the new scale is at least 1x
                    CurrentScale = Math.Max(1, CurrentScale);

                    // calculate X and Y focal points
                    var relativeOriginX = (Content.X + XOffset) / Width;
                    var adjustedWidth = Width / (Content.Width * _startScale);
                    var originX = (e.ScaleOrigin.X - relativeOriginX) * adjustedWidth;
                    var relativeOriginY = (Content.Y + YOffset) / Height;
                    var adjustedHeight = Height / (Content.Height * _startScale);
                    var originY = (e.ScaleOrigin.Y - relativeOriginY) * adjustedHeight;

                    // calculate new X and Y translation positions
                    var translationX = XOffset - originX * Content.Width * (CurrentScale - _startScale);
                    var translationY = YOffset - originY * Content.Height * (CurrentScale - _startScale);

                    // set X and Y translation positions
                    // clamp the translation with minimum (-(width * (scale - 1))) and maximum (0) inputs.
                    // This forces the translation to be within set bounds
                    // changing the translated width by the scale for amount negative space is by design
                    Content.TranslationX = translationX.Clamp(-Content.Width * (CurrentScale - 1), 0);
                    Content.TranslationY = translationY.Clamp(-Content.Height * (CurrentScale - 1), 0);

                    // apply the scale
                    Content.Scale = CurrentScale;
                    break;

                /// <summary>
                /// Pinch gesture has finished.
                /// </summary>
                case GestureStatus.Completed:
                    // store the XOffset and YOffset values so the pan gesture update can use them
                    XOffset = Content.TranslationX;
                    YOffset = Content.TranslationY;
                    break;
            }
        }

        private void onPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // if the scale is 1, this gesture is not needed
            if (Content.Scale == 1)
            {
                return;
            }

            switch (e.StatusType)
            {
                /// <summary>
                /// Pan gesture is in progress.
                /// </summary>
                case GestureStatus.Running:
                    // get new X and Y translation positions. They consist of the gesture (total x/y) and the stored
                    // XOffset and YOffset values.
                    var newXTranslation = e.TotalX * Scale + XOffset;
                    var newYTranslation = e.TotalY * Scale + YOffset;

                    // get content measurements
                    var contentScaledWidth = Content.Width * Content.Scale;
                    var contentScaledHeight = Content.Height * Content.Scale;

                    // get X and Y translation bool flags
                    var isXConstant = contentScaledWidth > Width;
                    var isYConstant = contentScaledHeight > Height;

                    // if X translation flag is set
                    if (isXConstant)
                    {
                        // calculate X translation bounds
                        var leftBound = (contentScaledWidth - Width / 2) * -1;
                        var rightBound = Math.Min(Width / 2, contentScaledWidth / 2);

                        // adjust X translation based on the bounds
                        if (newXTranslation < leftBound)
                        {
                            newXTranslation = leftBound;
                        }

                        if (newXTranslation > rightBound)
                        {
                            newXTranslation = rightBound;
                        }

                        // if X translation flag isn't set, set it to 0 (disable X translation)
                    }
                    else
                    {
                        newXTranslation = 0;
                    }

                    // if Y translation flag is set
                    if (isYConstant)
                    {
                        // calculate Y translation bounds
                        var topBound = (contentScaledHeight - Height / 2) * -1;
                        var bottomBound = Math.Min(Height / 2, contentScaledHeight / 2);

                        // adjust Y translation based on the bounds
                        if (newYTranslation < topBound)
                        {
                            newYTranslation = topBound;
                        }

                        if (newYTranslation > bottomBound)
                        {
                            newYTranslation = bottomBound;
                        }

                        // if Y translation flag isn't set, set it to 0 (disable Y translation)
                    }
                    else
                    {
                        newYTranslation = 0;
                    }

                    // apply X and Y translation positions
                    Content.TranslationX = newXTranslation;
                    Content.TranslationY = newYTranslation;
                    break;

                /// <summary>
                /// Pan gesture has stopped.
                /// </summary>
                case GestureStatus.Completed:
                    // store the XOffset and YOffset values so the pan gesture update can use them
                    XOffset = Content.TranslationX;
                    YOffset = Content.TranslationY;
                    break;
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="PinchAndPanContainer" /> class
        /// </summary>
        ~PinchAndPanContainer()
        {
            _pinchGesture.PinchUpdated -= onPinchUpdated;
            _panGesture.PanUpdated -= onPanUpdated;
        }
    }
}
