/*
 * Draws a dashed rectangular border with SkiaSharp behind the frame's content. The constructor
 * makes a Grid holding an SKCanvasView the frame's real content. Views assigned to Content are
 * appended to that grid, so they stack over the canvas. Each paint clears the canvas and strokes
 * the surface edges in DashedBorderColor.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    [ContentProperty(nameof(Content))]
    public class DashedFrame : Frame
    {
        Grid _mainGrid;
        SKCanvasView _canvasView;

        public static readonly BindableProperty
            DashedBorderColorProperty = BindableProperty.Create(nameof(DashedBorderColor), typeof(Color), typeof(DashedFrame), Color.FromHex("#7495ae"), BindingMode.OneWay);

        public Color DashedBorderColor
        {
            set { SetValue(DashedBorderColorProperty, value); }
            get { return (Color)GetValue(DashedBorderColorProperty); }
        }

        /// <summary>
        /// Hides Frame.Content. Each assignment adds another grid child instead of replacing the
        /// previous one, and reading it returns the grid, not the assigned view.
        /// </summary>
        public new View Content
        {
            set { _mainGrid.Children.Add(value); }
            get { return base.Content; }
        }

        public DashedFrame()
        {
            _mainGrid = new Grid();

            _canvasView = new SKCanvasView();
            _canvasView.PaintSurface += OnCanvasViewPaintSurface;
            // The canvas is added first so that later content children render above the border.
            _mainGrid.Children.Add(_canvasView);

            base.Content = _mainGrid;
            HasShadow = false;
            Padding = 0;
            BackgroundColor = Color.Transparent;
        }

        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKCanvas canvas = args.Surface.Canvas;

            canvas.Clear();

            SKPaint dashedBorderPaint = new SKPaint
            {
                Style        = SKPaintStyle.Stroke,
                Color        = DashedBorderColor.ToSKColor(),
                StrokeWidth  = 5,
                StrokeCap    = SKStrokeCap.Butt,
                PathEffect   = SKPathEffect.CreateDash(new float[] { 15, 15 }, 15)
            };

            // The stroke is centered on the surface edges, so about half of its 5-pixel width is
            // clipped. Dashes run 15 pixels on and 15 off, starting 15 pixels into the pattern.
            canvas.DrawRect(0, 0, info.Width, info.Height, dashedBorderPaint);
        }
    }
}
