/*
 * Extends the responsive handler with three font sizes stored as element resources named BigFont,
 * MediumFont and SmallFont. The large set is written at construction, then one handler per band
 * overwrites all three on each resize. Sizes step down by band: big 24/22/20, medium 18/16/14 and
 * small 16/14/12 for large, medium and small screens.
 */
using Xamarin.Forms;

namespace DraveRel.Core.Extensions
{
    public class UIResponsiveHandlerWithDefaults : UIResponsiveHandler
    {

        public double BigFont
        {
            get
            {
                // CallerMemberName supplies the property name as the resource key, and a missing
                // key reads as 0.
                return GetDoubleValueFromResource();
            }
            set
            {
                // Passed by name so the key parameter keeps its caller-name default.
                SetValueToResource(value: value);
            }
        }

        public double MediumFont
        {
            get
            {
                return GetDoubleValueFromResource();
            }
            set
            {
                SetValueToResource(value: value);
            }
        }

        public double SmallFont
        {
            get
            {
                return GetDoubleValueFromResource();
            }
            set
            {
                SetValueToResource(value: value);
            }
        }


        const double LargeBigFont = 24;
        const double LargeMediumFont = 18;
        const double LargeSmallFont = 16;

        const double MediumBigFont = 22;
        const double MediumMediumFont = 16;
        const double MediumSmallFont = 14;

        const double SmallBigFont = 20;
        const double SmallMediumFont = 14;
        const double SmallSmallFont = 12;

        public UIResponsiveHandlerWithDefaults(VisualElement visualElement) : base(visualElement)
        {
            // Seeds the three keys before any resize has run, so they exist from the start with
            // the large values.
            SetLargeValues();
            On<Small>(() =>
            {
                BigFont = SmallBigFont;
                MediumFont = SmallMediumFont;
                SmallFont = SmallSmallFont;
            });

            On<Medium>(() =>
            {
                BigFont = MediumBigFont;
                MediumFont = MediumMediumFont;
                SmallFont = MediumSmallFont;
            });

            On<Large>(() =>
            {
                SetLargeValues();
            });
        }

        private void SetLargeValues()
        {
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
        }
    }
}
