/*
 * Defines one enum that gives each candidate profile item page a fixed number from 0 to 11.
 */
using DraveRel.Candidate.Models;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using Device = Xamarin.Forms.Device;
using Xamarin.Forms.Internals;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Models;
using System.Net.Http;

namespace DraveRel.Candidate.UI.DashBoard.ViewModels
{
    /// <summary>
    /// Explicit values identify each profile item page; defualtScreen (11) is the fallback when no
    /// specific page applies.
    /// </summary>
    public enum ItempageType
    {
        /// <summary>
        /// Values run from 0 with no gaps, so an integer cast back to this enum gets the same page.
        /// Renumbering a member changes what any stored integer means.
        /// </summary>
        CandidateRoles = 0,
        HomeAddress = 1,
        Availibilty = 2,
        MyLeaves = 3,
        Languages = 4,
        BankDetails = 5,
        UploadIdProofs = 6,
        CertificateAndRefernces = 7,
        Cv = 8,
        PersonelDetails = 9,
        FederalForm = 10,
        /// <summary>
        /// A cast from 12 or more gives an undefined member, not this fallback.
        /// </summary>
        defualtScreen = 11
    }
}
