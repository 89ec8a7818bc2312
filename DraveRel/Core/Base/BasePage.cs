/*
 * Picks size presets for a page from its allocated height. Whenever the height changes, large
 * sizes are applied first, then small or medium sizes override them for heights up to 600 or 800.
 * Derived pages implement the three setters and can store and read per-size values through
 * resource helpers keyed by the calling member's name.
 */
using System.Runtime.CompilerServices;
using DraveRel.Core.Extensions;
using Xamarin.Forms;

namespace Core.Base
{
    public abstract class BasePage : BaseView
    {
        public const int SmallScreenHeight = 600;
        public const int MediumScreenHeight = 800;
        double CurrentHeight;
        protected abstract void SetSmallSizes();
        protected abstract void SetMediumSizes();
        protected abstract void SetLargeSizes();

        public BasePage()
        {
        }

        void SetUIAdjustments()
        {
            // Large sizes are set first and the narrower presets run on top of them; for example,
            // a height of 700 gets large, then medium.
            SetLargeSizes();

            if (IsSmallScreen())
            {
                SetSmallSizes();
            }
            else if (IsMediumScreen())
            {
                SetMediumSizes();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // A Height of -1 means no layout has happened yet; the comparison with CurrentHeight
            // skips calls where only the width changed.
            if (Height != -1 && CurrentHeight != height)
            {
                SetUIAdjustments();
                CurrentHeight = height;
            }
        }

        bool IsSmallScreen()
        {
            // A height of exactly 600 counts as small, and 601 counts as medium.
            return Height != -1 && Height <= SmallScreenHeight;
        }

        bool IsMediumScreen()
        {
            return Height != -1 && Height > SmallScreenHeight && Height <= MediumScreenHeight;
        }

        /// <summary>
        /// The key defaults to the caller's name, so value must be passed as a named argument
        /// unless the key is given explicitly.
        /// </summary>
        protected void SetValueToResource([CallerMemberName] string resourceKey = null, object value = null)
        {
            this.SetValueToResourceEx(resourceKey, value);
        }

        protected double GetDoubleValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return GetValueFromResource<double>(resourceKey);
        }

        protected Thickness GetThicknessValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return GetValueFromResource<Thickness>(resourceKey);
        }

        protected T GetValueFromResource<T>([CallerMemberName] string resourceKey = null)
        {
            return this.GetValueFromResourceEx<T>(resourceKey);
        }
    }
}
