/*
 * Declares a three-valued enum that marks a document page position: none, first or last.
 */
using DraveRel.Enums;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Models;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;
using DraveRel.ServiceModels;
using DraveRel.Models.Response;
using DraveRel.Candidate.Business;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public enum UploadDocumentPageNumber
    {
        /// <summary>
        /// NoPage is zero, so it is the default value of any unset field of this enum type.
        /// </summary>
        NoPage = 0,
        FirstPage = 1,
        LastPage = 2
    }
}
