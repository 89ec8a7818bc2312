/*
 * Builds the page's controls, then configures the date pickers of its three I9 sections and sets
 * the payment picker's indicator color. The constructor runs InitializeComponent and then Init.
 * Init gives each section's calendar its own allowed date range and attaches the same Opened and
 * Closing handlers to each section's popup. Both handlers call UpdatePositions.
 */
using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : I9BasePage
    {
        public I9ReviewEditPage()
        {
            try
            {
                // InitializeComponent must run before Init, because it creates the XAML-named
                // elements, such as msigCustomPaymentPicker, that Init uses.
                InitializeComponent();
                Init();
            }
            catch (Exception)
            {
            }
        }

        private void Init()
        {
            SetBindings();

            // Each section gets its own range: Section3 spans 1920-01-01 to 2150-01-01, Section2
            // spans 1945-01-01 to 2200-01-01, and Section1 spans 1920-01-01 to 2020-01-01.
            GetSectionInitializer(Section.I9SectionEnum.Section3).DateCalendarPopup.CalendarView.MaximumDate = new DateTime(2150, 01, 01);
            GetSectionInitializer(Section.I9SectionEnum.Section3).DateCalendarPopup.CalendarView.MinimumDate = new DateTime(1920, 01, 01);

            // The same two handlers are attached to the popups of all three sections.
            GetSectionInitializer(Section.I9SectionEnum.Section3).DateCalendarPopup.CalendarPopup.Opened += CalendarPopup_Opened;
            GetSectionInitializer(Section.I9SectionEnum.Section3).DateCalendarPopup.CalendarPopup.Closing += CalendarPopup_Closing;
            GetSectionInitializer(Section.I9SectionEnum.Section2).DateCalendarPopup.CalendarPopup.Opened += CalendarPopup_Opened;
            GetSectionInitializer(Section.I9SectionEnum.Section2).DateCalendarPopup.CalendarPopup.Closing += CalendarPopup_Closing;
            GetSectionInitializer(Section.I9SectionEnum.Section2).DateCalendarPopup.CalendarView.MaximumDate = new DateTime(2200, 01, 01);
            GetSectionInitializer(Section.I9SectionEnum.Section2).DateCalendarPopup.CalendarView.MinimumDate = new DateTime(1945, 01, 01);
            GetSectionInitializer(Section.I9SectionEnum.Section1).DateCalendarPopup.CalendarPopup.Opened += CalendarPopup_Opened;
            GetSectionInitializer(Section.I9SectionEnum.Section1).DateCalendarPopup.CalendarPopup.Closing += CalendarPopup_Closing;
            GetSectionInitializer(Section.I9SectionEnum.Section1).DateCalendarPopup.CalendarView.MaximumDate = new DateTime(2020, 01, 01);
            GetSectionInitializer(Section.I9SectionEnum.Section1).DateCalendarPopup.CalendarView.MinimumDate = new DateTime(1920, 01, 01);
            msigCustomPaymentPicker.IndicatorColor = UIColors.I9OrangeColor;
        }

        /// <summary>
        /// The sender is not inspected, so each section's popup makes the same UpdatePositions call
        /// when it closes, as it also does when it opens.
        /// </summary>
        void CalendarPopup_Closing(object sender, EventArgs e)
        {
            UpdatePositions();
        }

        void CalendarPopup_Opened(object sender, EventArgs e)
        {
            UpdatePositions();
        }
    }
}
