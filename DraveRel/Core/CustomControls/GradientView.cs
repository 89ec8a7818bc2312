/*
 * Fills its whole area with a two-color linear gradient painted by an SKCanvasView set as its
 * content. Each paint clears the surface and runs the gradient from the top-left corner, either
 * across the width or down the height depending on Horizontal.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class GradientView : ContentView
    {
        public bool Horizontal
        {
            get;
            set;
        }

        public Color StartColor 
        {
            get;
            set;
        } = Color.Transparent;

        public Color EndColor 
        {
            get;
            set;
        } = Color.Transparent;

        public GradientView()
        {
            var canvas = new SKCanvasView();
            canvas.PaintSurface += OnCanvasViewPaintSurface;
            Content = canvas;
        }

        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKCanvas canvas = args.Surface.Canvas;

            canvas.Clear();

            var colors = new SKColor[] { StartColor.ToSKColor(), EndColor.ToSKColor() };
       
            var startPoint = new SKPoint(0,0);
            // With Horizontal false on a 300-pixel-tall surface, StartColor sits at y=0 and
            // EndColor at y=300.
            var toPoint = Horizontal ? new SKPoint(info.Width,0) : new SKPoint(0, info.Height);

            // Null positions spread the two colors evenly, and Clamp keeps the end colors beyond
            // the line.
            SKShader gradient = SKShader.CreateLinearGradient(startPoint,toPoint,colors,null,SKShaderTileMode.Clamp);

            var paint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Shader = gradient
            };

            canvas.DrawRect(new SKRect(0, 0, info.Width, info.Height),paint);
        }
    }
}
