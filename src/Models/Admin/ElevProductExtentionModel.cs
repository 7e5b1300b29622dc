/*
 * Adds elevator data to a product in the admin: an install price and three multi-select pairs for
 * stages, stops and door types. In each pair, the Selected...Ids list holds the chosen values and
 * the matching Available... list holds the SelectListItem options offered.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a Product extension model
/// </summary>
public partial record ElevProductExtentionModel : BaseNopEntityModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProcuctInstallPrice")]
    public decimal ProductInstallPrice { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.SelectedStageIds")]
    public IList<int> SelectedStageIds { get; set; }
    /// <summary>
    /// No constructor sets these lists, so they stay null until the caller fills them before a view
    /// reads them.
    /// </summary>
    public IList<SelectListItem> AvailableStages { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.SelectedStopsIds")]
    public IList<int> SelectedStopsIds { get; set; }
    public IList<SelectListItem> AvailableStops { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.SelectedDoorTypesIds")]
    public IList<int> SelectedDoorTypesIds { get; set; }
    public IList<SelectListItem> AvailableDoorTypes { get; set; }
    #endregion
}
