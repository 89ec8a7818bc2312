/*
 * Shows a Google Static Maps image for a latitude and longitude given as strings. Changing either
 * coordinate, or either image dimension, calls GetLocationImageURI. That method builds query pairs
 * for center, zoom, size, markers and key, turns them into a URI through UriFactory, and wraps it
 * in a cached UriImageSource. Setting LocationImageSource also flips DefaultimageVisibility, so
 * the bound source can show a placeholder while no image exists. The coordinate handlers wait
 * synchronously for the image source, while the size handler awaits it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public partial class GoogleStaticImageView : Grid
    {
        public GoogleStaticImageView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// An attached property with a change callback; the default is an empty string, which
        /// counts as a missing coordinate.
        /// </summary>
        public static readonly BindableProperty LatitudeValueProperty = BindableProperty.CreateAttached("LatitudeValue", typeof(string), typeof(GoogleStaticImageView), string.Empty, BindingMode.TwoWay, null, LatitudeValueChanged);
        private static void LatitudeValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            string latitudeval = (string)newValue;
            var googleStaticImageView = (GoogleStaticImageView)bindable;
            if (googleStaticImageView != null)
            {
                // Assigning the value the property already holds does not raise another change, so
                // this does not re-enter the handler.
                googleStaticImageView.LatitudeValue = latitudeval;

                // The image is only rebuilt once both coordinates are non-empty, so they can be
                // set in either order and the second one triggers the load. Clearing a coordinate
                // leaves the previous image in place.
                if (!string.IsNullOrEmpty(latitudeval) && !string.IsNullOrEmpty(googleStaticImageView.LongitudeValue))
                {
                    // Blocks the calling thread until the background task yields the image source.
                    var LocationImageSource = Task.Run(async () => { return await googleStaticImageView.GetLocationImageURI(latitudeval, googleStaticImageView.LongitudeValue); }).Result;
                    if (LocationImageSource != null)
                        googleStaticImageView.LocationImageSource = LocationImageSource;
                }
            }
        }

        public string LatitudeValue
        {
            get
            {
                return (string)GetValue(LatitudeValueProperty);
            }
            set
            {
                SetValue(LatitudeValueProperty, value);
            }
        }

        public static readonly BindableProperty LongitudeValueProperty = BindableProperty.CreateAttached("LongitudeValue", typeof(string), typeof(GoogleStaticImageView), string.Empty, BindingMode.TwoWay, null, LongitudeValueChanged);
        public string LongitudeValue
        {
            get { return (string)GetValue(LongitudeValueProperty); }
            set { SetValue(LongitudeValueProperty, value); }
        }

        private static void LongitudeValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            string longitudeval = (string)newValue;
            var googleStaticImageView = (GoogleStaticImageView)bindable;
            if (googleStaticImageView != null)
            {
                googleStaticImageView.LongitudeValue = longitudeval;

                // Mirrors the latitude handler, reading the stored latitude instead.
                if (!string.IsNullOrEmpty(longitudeval) && !string.IsNullOrEmpty(googleStaticImageView.LatitudeValue))
                {
                    var LocationImageSource = Task.Run(async () => { return await googleStaticImageView.GetLocationImageURI(googleStaticImageView.LatitudeValue, longitudeval); }).Result;
                    if (LocationImageSource != null)
                        googleStaticImageView.LocationImageSource = LocationImageSource;
                }
            }
        }
        public static readonly BindableProperty DefaultPinProperty = BindableProperty.CreateAttached("DefaultPin", typeof(bool), typeof(GoogleStaticImageView), true, BindingMode.TwoWay, null, null);
        public bool DefaultPin
        {
            get { return (bool)GetValue(DefaultPinProperty); }
            set { SetValue(DefaultPinProperty, value); }
        }

        /// <summary>
        /// Written only by the LocationImageSource setter and pushed out to the source: true when
        /// no image is set.
        /// </summary>
        public static readonly BindableProperty DefaultimageVisibilityProperty = BindableProperty.Create(propertyName: "DefaultimageVisibility", returnType: typeof(bool), declaringType: typeof(GoogleStaticImageView), defaultValue: null, defaultBindingMode: BindingMode.OneWayToSource);
        public bool DefaultimageVisibility
        {
            get { return (bool)GetValue(DefaultimageVisibilityProperty); }
            set { SetValue(DefaultimageVisibilityProperty, value); }
        }

        public static readonly BindableProperty LocationImageSourceProperty = BindableProperty.Create(propertyName: "LocationImageSource", returnType: typeof(ImageSource), declaringType: typeof(GoogleStaticImageView), defaultValue: null, defaultBindingMode: BindingMode.OneWayToSource);
        public ImageSource LocationImageSource
        {
            get { return (ImageSource)(GetValue(LocationImageSourceProperty)); }
            set
            {
                // Only assignments through this setter update the placeholder flag; SetValue on
                // LocationImageSourceProperty alone leaves it unchanged.
                if (value != null)
                {
                    this.DefaultimageVisibility = false;
                }
                else
                {
                    this.DefaultimageVisibility = true;
                }
                SetValue(LocationImageSourceProperty, value);
            }
        }

        /// <summary>
        /// With the defaults, height 160 and width 500 give a size parameter of "500x160".
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(propertyName: "ImageHeight", returnType: typeof(int), declaringType: typeof(GoogleStaticImageView), defaultValue: 160, defaultBindingMode: BindingMode.TwoWay, validateValue: null, propertyChanged: ImageSizeChanged);
        public int ImageHeight
        {
            get { return (int)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(propertyName: "ImageWidth", returnType: typeof(int), declaringType: typeof(GoogleStaticImageView), defaultValue: 500, defaultBindingMode: BindingMode.TwoWay, validateValue: null, propertyChanged: ImageSizeChanged);
        public int ImageWidth
        {
            get { return (int)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        /// <summary>
        /// Runs for either dimension. If a coordinate is missing, the call yields null and the
        /// current image is kept.
        /// </summary>
        private static async void ImageSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var target = (GoogleStaticImageView)bindable;

            var LocationImageSource = await target.GetLocationImageURI(target.LatitudeValue, target.LongitudeValue);

            if (LocationImageSource != null)
                target.LocationImageSource = LocationImageSource;
        }
        private string ImageSizeValue
        {
            get
            {
                var value = string.Format("{0}x{1}", ImageWidth, ImageHeight);
                return value;
            }
        }

        public Task<UriImageSource> GetLocationImageURI(string lat, string longitude)
        {
            // Returns an already completed task holding null when a dimension is not positive or a
            // coordinate is null or empty.
            if (this.ImageWidth <= 0 || this.ImageHeight <= 0 || string.IsNullOrEmpty(this.ImageSizeValue) || string.IsNullOrEmpty(lat) || string.IsNullOrEmpty(longitude))
            {
                return Task.FromResult((UriImageSource)null);
            }

            var queryParams = new List<Tuple<string, string>>();
            queryParams.Add(new Tuple<string, string>("center", lat + "," + longitude));
            // The zoom level is fixed at 14 for every image.
            queryParams.Add(new Tuple<string, string>("zoom", "14"));
            queryParams.Add(new Tuple<string, string>("size", this.ImageSizeValue));

            // With DefaultPin the marker is a standard pin at the coordinate; otherwise it uses a
            // custom icon URL that carries the app version. "%7C" and "%20" are the
            // percent-encoded forms of "|" and a space.
            var markers = this.DefaultPin ? string.Format("scale:1%7Canchor:center%20%7C{0}{1}{2}", lat, ", ", longitude) : string.Format("scale:1%7Canchor:center%7Cicon:{0}%20%7C{1}{2}{3}", "https://pins.example/blobstorage/Pin.png?v=" + Api.AppVersion, lat, ", ", longitude);

            queryParams.Add(new Tuple<string, string>("markers", markers));
            queryParams.Add(new Tuple<string, string>("key", "YOUR_GOOGLE_MAPS_API_KEY"));
            Uri imageuri = null;
            // If the built string is not a valid URI, imageuri stays null and the returned source
            // has no Uri.
            Uri.TryCreate(UriFactory.GetUriGoogle(Profile.StaticImageApi, queryParams), "", out imageuri);
            // The image source is created on a thread-pool task; CachingEnabled lets the image be
            // reused rather than downloaded again.
            return Task.Factory.StartNew(() => new UriImageSource() { Uri = imageuri, CachingEnabled = true });
        }
    }
}
