/*
 * Holds one stage-stop entry for the admin edit form, shaped like the resume entry: the inherited
 * Id, the stage and stop reason as ids with display names, and an optional date.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageStopModel : BaseNopEntityModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_stop.StageName")]
    public int StageId { get; set; }
    public string StageName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_stop.StopReasonId")]
    public int StopReasonId { get; set; }
    public string StopReasonName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_stop.StopDateUtc")]
    public DateTime? StopDateUtc { get; set; }

    /// <summary>
    /// Option sets for the stage and stop-reason drop-downs.
    /// </summary>
    public IList<SelectListItem> AvailableStageDetailNames { get; set; }
    public IList<SelectListItem> AvailableStopReasons { get; set; }
    #endregion
}
