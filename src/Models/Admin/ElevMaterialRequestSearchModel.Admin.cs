/*
 * Holds the filter values for the material request list: a title text, an optional creation date
 * range, and elevator, contract and stage ids. It also holds the option lists that feed the id
 * filters. Paging fields come from BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevMaterialRequest record search model
/// </summary>
public partial record ElevMaterialRequestSearchModel : BaseSearchModel
{
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.SearchTitle")]
    public string SearchTitle { get; set; }

    /// <summary>
    /// Both bounds are nullable and use the DateNullable editor, so either end of the range may be
    /// left open.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    /// <summary>
    /// The three id filters are non-nullable ints, so an unbound filter is 0. The model itself does
    /// not mark which value means no filter.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.SearchElevGenElevators")]
    public int SearchElevGenElevatorId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.SearchContracts")]
    public int SearchContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.SearchStageDetails")]
    public int SearchStageDetailId { get; set; }

    /// <summary>
    /// These start as empty, non-null lists and must be filled before their choices can be shown.
    /// </summary>
    public IList<SelectListItem> AvailableElevGenElevators { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> AvailableContracts { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> AvailableStageDetails { get; set; } = new List<SelectListItem>();
}
