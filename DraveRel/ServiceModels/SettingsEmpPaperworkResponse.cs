/*
 * Adds a list of SettingsEmpPaperWorkModel entries to the BaseResponse fields.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Models;

namespace DraveRel.ServiceModels
{
    public class SettingsEmpPaperworkResponse : BaseResponse
    {
        public List<SettingsEmpPaperWorkModel> paperWorkDetails { get; set; }
    }
}
