/*
 * Sizes its fonts and button height to fit the width it is given. On each size allocation it sorts
 * the width into small (up to 360), medium (over 360 and under 410) or large bands. The font sizes
 * are stored in the view's resources through the extension helpers, while ButtonHeight is a plain
 * property that raises change notifications. Subclasses hook their button to ActionButton_Clicked,
 * which passes the tap on to OnActionTapped.
 */
using System;
using Xamarin.Forms;
using static DraveRel.Core.Extensions.ViewExtensions;

namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
	public abstract class BackgroundCheckTutorialView : ContentView
	{
		/// <summary>
		/// Raised with this view as the sender; nothing happens when there are no subscribers.
		/// </summary>
		public EventHandler OnActionTapped;

		const double MinMediumScreenWidth = 360;
		const double MinLargeScreenWidth = 410;

		const double LargeBigFont = 28;
		const double LargeMediumFont = 18;
		const double LargeButtonHeight = 54;

		const double MediumBigFont = 26;
		const double MediumMediumFont = 16;
		const double MediumButtonHeight = 45;


		const double SmallBigFont = 22;
		const double SmallMediumFont = 14;

		const double LargeBtnFont = 20;
		const double MediumBtnFont = 18;
		const double SmallBtnFont = 16;
		const double SmallButtonHeight = 45;

		/// <summary>
		/// Backing field for ButtonHeight; unlike the font sizes, it is not kept in resources.
		/// </summary>
		double _buttonHeight;

		public double BigFont
		{
			get => this.GetDoubleValueFromResourceEx(nameof(BigFont));
			set => this.SetValueToResourceEx(nameof(BigFont), value);
		}

		public double MediumFont
		{
			get => this.GetDoubleValueFromResourceEx(nameof(MediumFont));
			set => this.SetValueToResourceEx(nameof(MediumFont), value);
		}

		public double BtnFont
		{
			get => this.GetDoubleValueFromResourceEx(nameof(BtnFont));
			set => this.SetValueToResourceEx(nameof(BtnFont), value);
		}

		public double ButtonHeight
		{
			get => _buttonHeight;
			set
			{
				// Returning early on an unchanged value avoids a change notification on every size
				// pass.
				if (_buttonHeight == value)
					return;

				_buttonHeight = value;
				OnPropertyChanged(nameof(ButtonHeight));
			}
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			// Any width of 0 or less fails both checks and gets the large defaults. For example,
			// 360 is small, 400 is medium and 410 is large.
			if (IsSmallScreen())
			{
				BigFont = SmallBigFont;
				MediumFont = SmallMediumFont;
				BtnFont = SmallBtnFont;
				ButtonHeight = SmallButtonHeight;
			}
			else if (IsMediumScreen())
			{
				BigFont = MediumBigFont;
				MediumFont = MediumMediumFont;
				BtnFont = MediumBtnFont;
				ButtonHeight = MediumButtonHeight;
			}
			else
			{
				SetDefaultFonts();
			}
		}

		bool IsSmallScreen()
			=> Width > 0 && Width <= MinMediumScreenWidth;

		bool IsMediumScreen()
			=> Width > MinMediumScreenWidth && Width < MinLargeScreenWidth;

		/// <summary>
		/// Protected so subclasses can apply the large values outside of size allocation.
		/// </summary>
		protected void SetDefaultFonts()
		{
			BigFont = LargeBigFont;
			MediumFont = LargeMediumFont;
			BtnFont = LargeBtnFont;
			ButtonHeight = LargeButtonHeight;
		}

		protected void ActionButton_Clicked(object sender, EventArgs e)
		{
			OnActionTapped?.Invoke(this, e);
		}
	}
}
