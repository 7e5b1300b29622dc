/*
 * Holds one stage-resume entry for the admin edit form: the inherited Id plus the stage, the
 * reason and the date, with names for display and select-list option sets for choosing the stage
 * and the reason.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageResumeModel : BaseNopEntityModel
{
    #region Properties

    /// <summary>
    /// The label resource key here is the StageName one, so the numeric StageId is shown under that
    /// caption.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_resume.StageName")]
    public int StageId { get; set; }
    public string StageName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_resume.ResumeReasonId")]
    public int ResumeReasonId { get; set; }
    public string ResumeReasonName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_resume.ResumeDateUtc")]
    public DateTime? ResumeDateUtc { get; set; }

    public IList<SelectListItem> AvailableStageDetailNames { get; set; }
    public IList<SelectListItem> AvailableResumeReasons { get; set; }
    #endregion
}
