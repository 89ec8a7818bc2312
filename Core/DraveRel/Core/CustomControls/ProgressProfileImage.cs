/*
 * Circular profile image framed by a progress ring in a 3x3 star grid. The ring spans all nine
 * cells and the image sits in the centre cell, so the outer cells leave a margin around the image.
 * Both controls are public fields, for callers to configure after construction.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
   public class ProgressProfileImage:Grid
   {
        public ImageCircle.Forms.Plugin.Abstractions.CircleImage circleimage;
        public ProgressRing progressring;
        public ProgressProfileImage()
        {
            // Star heights are relative weights. 0.10/0.80/0.10 gives the centre cell 80% of each
            // dimension on Android, and 0.05/0.90/0.05 gives it 90% elsewhere.
            if ((Device.RuntimePlatform == "Android"))
            {
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.10, GridUnitType.Star) });
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.80, GridUnitType.Star) });
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.10, GridUnitType.Star) });

                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.80, GridUnitType.Star) });
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            }
            else
            {
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.90, GridUnitType.Star) });
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });

                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.90, GridUnitType.Star) });
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            }

            circleimage = new ImageCircle.Forms.Plugin.Abstractions.CircleImage();
            progressring = new ProgressRing();

            // Applies a 100x100 default size only when no positive size was requested.
            if (HeightRequest < 1)
                HeightRequest = 100;
            if (WidthRequest < 1)
                WidthRequest = 100;

            // Columns 0 to 3 and rows 0 to 3 cover the whole grid. The ring is added first, so the
            // image added later draws above it.
            Children.Add(progressring, 0, 3, 0, 3);
            progressring.HorizontalOptions = LayoutOptions.FillAndExpand;
            progressring.VerticalOptions = LayoutOptions.FillAndExpand;

            circleimage.HorizontalOptions = LayoutOptions.FillAndExpand;
            circleimage.VerticalOptions = LayoutOptions.FillAndExpand;

            progressring.ImageWidthRequest = circleimage.HeightRequest;
            // This overwrites the value from the line above, so ImageWidthRequest ends up as the
            // image's WidthRequest as it stands during construction.
            progressring.ImageWidthRequest = circleimage.WidthRequest;
            Children.Add(circleimage, 1, 1);
        }
    }
}
