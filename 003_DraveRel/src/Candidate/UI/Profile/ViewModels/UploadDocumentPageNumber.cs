using DraveRel.Enums;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Exceptions;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.Services.Uilities;
using DraveRel.Candidate.UI.Common;
using DraveRel.Candidate.UI.DashBoard.Pages;
using DraveRel.Candidate.Utilities;
using DraveRel.Candidate.Utilities.Localization;
using DraveRel.Models;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using TinyIoC;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;
using DraveRel.Candidate.UI.Singletons;
using DraveRel.Candidate.UI.DocumentPDF;
using Syncfusion.Pdf.Interactive;
using DraveRel.Candidate.UI.Login.View;
using DraveRel.Candidate.Utilities.Attributes;
using DraveRel.ServiceModels;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using DraveRel.Candidate.UI.ILaunchMySdk;
using DraveRel.Candidate.UI.ILaunchMySdk.Interface;
using DraveRel.Candidate.UI.I9Verification.ViewModels;
using DraveRel.Candidate.UI.I9Verification.Views;
using DraveRel.Candidate.Extensions;
using DraveRel.Models.Response;
using DraveRel.Candidate.UI.Chat;
using DraveRel.Candidate.UI.Plannings;
using DraveRel.Candidate.UI.Main;
using DraveRel.Candidate.Business;
using Essentials;
using DraveRel.Utilities.Crashes;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// NoPage is 0, so a default value means no page has been chosen.
    /// </summary>
    public enum UploadDocumentPageNumber
    {
        NoPage = 0,
        FirstPage = 1,
        LastPage = 2
    }
}
