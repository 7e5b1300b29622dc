/*
 * Holds the filters for searching stage-stop entries: an optional date range plus stage and
 * stop-reason selections with their drop-down option lists, on top of the paging fields from
 * BaseSearchModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageStopSearchModel : BaseSearchModel {

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
    public DateTime? CreatedOnTo { get; set; }

    /// <summary>
    /// This label uses the stage-detail resource key, and an unselected value binds as 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail")]
    public int StageDetailId { get; set; }
    public IList<SelectListItem> AvailableStageDetailNames { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_stop.StopReasonId")]
    public int StopReasonId { get; set; }
    public IList<SelectListItem> AvailableStopReasons { get; set; }

    #endregion
}
