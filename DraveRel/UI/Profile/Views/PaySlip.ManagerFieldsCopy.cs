/*
 * Holds the per-instance state of the PaySlip page within its partial class: a profile manager, a
 * financial overview response, a tax-and-super detail response, a request identifier, the page's
 * view model and a selected address. Each field lives for the lifetime of one page instance, and
 * any member of the class can read or set it.
 */
using Core.Base;
using DraveRel.BusinessServices.Models;
using DraveRel.BusinessServices.Profile;
using DraveRel.Helpers;

using Essential;
using DraveRel.UI.Profile.ViewModels;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Utilities;
using Utilities.Extensions;
using Utilities.Images;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utils;
using static Utilities.Extensions.EmulatorDetection;
using DraveRel.UI.Profile.Popups;
using Core.Localization;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using DraveRel.BusinessServices.Enums;
using DraveRel.BusinessServices.Util;
using DraveRel.UI.Shell.Resources;
using DraveRel.UI.Shell.Views;



namespace DraveRel.UI.Profile.Views
{
    [XamlFilePath("UI/Profile/Views/PaySlip.xaml")]
    public partial class PaySlip : BaseView
    {
        ProfileManager profMgr;
        /// <summary>
        /// This response and the next one have no initializer, so each stays null until it is
        /// assigned.
        /// </summary>
        GetMyFinancialOverviewResponse profileFinancialOverview;
        GetMyTaxAndSuperDetailResponse profileTaxAndSuperDetail;
        /// <summary>
        /// The explicit zero matches the default an int field would get anyway.
        /// </summary>
        int eotudRequestId = 0;
        PaySlipViewModel viewModel;
         private string selectedAddress = "";
    }
}
