/*
 * Shows a background check tutorial support page whose bindings resolve against the view itself,
 * and opens the device phone dialer with the help number when the number is tapped.
 */
using System;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportView : BackgroundCheckTutorialView
    {
        public static string HelpNumber = "555-555-0100";
        public SupportView()
        {
            InitializeComponent();
            BindingContext = this;
        }

        private void PhoneNumber_Tapped(object sender, EventArgs e)
        {
            // The static number is read at each tap, so a new value takes effect on the next dial.
            PhoneDialer.Open(HelpNumber);
        }
    }
}
