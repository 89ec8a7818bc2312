using DraveRel.Core.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.Views
{
	/// <inheritdoc />
	/// <summary>
	/// Abstract class for making a JobMatchesTile adjust its size to match the screen automatically
	/// </summary>
	public abstract class JobMatchesTile : ContentView
	{
		private const double SmallScreenHeight = 260; 
		private const double MediumScreenHeight = 300; 
		
		// Default sizes: for big screens (height >= 300)
		private const double DefaultScreenBigFont = 24;
		private const double DefaultScreenMediumFont = 16;
		private const double DefaultScreenSpacing = 20;
		
		// Medium sizes: for medium screens (260 <= height < 300)
		private const double MediumScreenBigFont = 22;
		private const double MediumScreenMediumFont = 14;
		private const double MediumScreenSpacing = 10;
		
		// Small sizes sizes: for small screens (height < 260)
		private const double SmallScreenBigFont = 20;
		private const double SmallScreenMediumFont = 12;
		private const double SmallScreenSpacing = 8;
		
		private bool _alreadySized = false;   // To know if the resources has been already adjusted (in this case, it won't do it again)
		
		public double BigFont
		{
			// The property name picks the resource entry, so renaming a property also changes the
			// resource key it reads and writes.
			get => this.GetDoubleValueFromResourceEx();
			set => this.SetValueToResourceEx(value: value);
		}

		public double MediumFont
		{
			get => this.GetDoubleValueFromResourceEx();
			set => this.SetValueToResourceEx(value: value);
		}

		public double MainSpacing
		{
			get => this.GetDoubleValueFromResourceEx();
			set => this.SetValueToResourceEx(value: value);
		}

		public JobMatchesTile()
		{
			// Defaults are written in the constructor because OnSizeAllocated is not called before
			// the first load.
			this.SetDefaultSizes();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			
			// Runs on every size pass, but the _alreadySized flag makes the first short height
			// win: once the tile shrinks it never grows back, even if a later pass reports 300 or
			// more.
			if (this.IsSmallScreen(height) && !this._alreadySized)
			{
				this.BigFont = SmallScreenBigFont;
				this.MediumFont = SmallScreenMediumFont;
				this.MainSpacing = SmallScreenSpacing;
				this._alreadySized = true;
			}
			
			// Checked after the small case, so if a small size was already applied the flag blocks
			// this step in the same pass.
			if (this.IsMediumScreen(height) && !this._alreadySized)
			{
				this.BigFont = MediumScreenBigFont;
				this.MediumFont = MediumScreenMediumFont;
				this.MainSpacing = MediumScreenSpacing;
				this._alreadySized = true;
			}
		}

		/// <summary>
		/// Height 0 or below is skipped, so an early pass before layout (for example with height 0)
		/// leaves the default sizes in place and does not set the flag.
		/// </summary>
		private bool IsSmallScreen(double height) => height > 0 && height < SmallScreenHeight;
		/// <summary>
		/// A height of exactly 260 counts as medium, and exactly 300 as big, which keeps the
		/// defaults.
		/// </summary>
		private bool IsMediumScreen(double height) => height > 0 && height >= SmallScreenHeight && height < MediumScreenHeight;

		
		// Always, we must FIRST set the default sizes before any OnSizeAllocated, because this does not get called
		// before loading.
		// The OnSizeAllocated and consideration of the screen size is done in order to calculate the sizes again
		// in the case that the listener is shown after being opened a second time ( if its size allocation calculation
		// had already been done, it won't do it again because there is a variable for this); however, if we do not
		// set the default sizes explicitly, they won't be modified
		protected void SetDefaultSizes()
		{
			this.BigFont = DefaultScreenBigFont;
			this.MediumFont = DefaultScreenMediumFont;
			this.MainSpacing = DefaultScreenSpacing;
		}
	}
}
