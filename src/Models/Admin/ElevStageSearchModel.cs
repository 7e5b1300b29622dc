/*
 * Holds the filters for the admin stage list: an optional creation-date range, free text, and
 * three integer selections (stopped state, finished state and contract). Each selection is paired
 * with the option list its drop-down is built from, and paging comes from BaseSearchModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.SearchText")]
    public string SearchText { get; set; }


    /// <summary>
    /// These filters are value types, so any one left unselected in a request binds as 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.AvailableStopedOrNotId")]
    public int SearchStoppedId { get; set; }
    public IList<SelectListItem> AvailableStopedOptions { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.AvailableFinishedOrNotId")]
    public int SearchFinishedId { get; set; }
    public IList<SelectListItem> AvailableFinishedOptions { get; set; }

    /// <summary>
    /// The label key names an install contract, and AvailableContracts holds the choices for this
    /// selection.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.SearchInstallContractId")]
    public int SearchContractId { get; set; }
    public IList<SelectListItem> AvailableContracts { get; set; }

    #endregion
}
