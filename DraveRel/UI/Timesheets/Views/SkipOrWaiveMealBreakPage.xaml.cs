/*
 * Code-behind that only wires up the meal break page. It resolves the services from
 * DependencyService and hands them, with the clock-out data it was given, to the view model that
 * does the work.
 */
using System;
using System.Collections.Generic;
using Core.Base;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    /// <summary>
    /// Asked at clock-out when a California meal break of the shift was not taken: enter the break,
    /// or skip it and go on with the clock-out.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkipOrWaiveMealBreakPage : BaseView
    {
        /// <summary>
        /// The clock-out values, from shift duration to the denied-permissions flag, pass through
        /// unchanged so the clock-out can go on after the break choice.
        /// </summary>
        public SkipOrWaiveMealBreakPage(INavigation navigation, TimeSpan shiftDuration, MyShiftDetails shiftDetails,
            List<ShiftBreakDetail> newCaMealBreakDetails, bool hasClockOutLocationMismatch, bool hasClockOutTimeMismatch,
            float cashTips, DateTime clockOutDateTime, Location clockOutLocation, bool hasDeniedLocationPermissions)
        {
            InitializeComponent();
            // Services are resolved each time a page is built; the resource manager is the shared
            // instance.
            BindingContext = new SkipOrWaiveMealBreakPageViewModel(
                navigation,
                CustomResourceManager.Instance,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IDialogService>(),
                DependencyService.Resolve<ILoggingService>(),
                DependencyService.Resolve<ISecureStorageController>(),
                DependencyService.Resolve<IShiftManagementController>(),
                shiftDuration,
                shiftDetails,
                newCaMealBreakDetails,
                hasClockOutLocationMismatch,
                hasClockOutTimeMismatch,
                cashTips,
                clockOutDateTime,
                clockOutLocation,
                hasDeniedLocationPermissions);
        }
    }
}
