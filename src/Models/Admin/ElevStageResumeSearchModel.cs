/*
 * Holds the filters for searching stage-resume entries in the admin list. Paging state comes from
 * BaseSearchModel, and the two option lists fill the stage and reason drop-downs.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageResumeSearchModel : BaseSearchModel {

    #region Properties

    /// <summary>
    /// Both date bounds are nullable, so a bound left out of the request binds as null rather than
    /// a default date.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_resume.StageName")]
    public int StageDetailId { get; set; }

    public IList<SelectListItem> AvailableStageDetailNames { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_resume.ResumeReasonId")]
    public int ResumeReasonId { get; set; }

    public IList<SelectListItem> AvailableResumeReasons { get; set; }

    #endregion
}
