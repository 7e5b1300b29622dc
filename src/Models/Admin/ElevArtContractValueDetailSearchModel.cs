/*
 * Carries the filters and dropdown contents for the admin grid of contract value detail lines.
 * Each Search Id field holds the value picked from its paired Available list, CreatedOnFrom and
 * CreatedOnTo bound a date range, and SearchText holds free text, while paging comes from
 * BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract detail search model
/// </summary>
public record ElevArtContractValueDetailSearchModel : BaseSearchModel
{
    #region Properties
    /// <summary>
    /// Parent contract value's id, matching the field of the same name on
    /// ElevArtContractValueDetailModel.
    /// </summary>
    public int ElevArtContractValueId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.SearchPaidOrNotId")]
    public int SearchPaidOrNotId { get; set; }
    public IList<SelectListItem> AvailablePaidOrNotOptions { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.SearchStageDetails")]
    public int SearchStageId { get; set; }
    public IList<SelectListItem> AvailableStagedOptions { get; set; }

    /// <summary>
    /// Nullable so either end of the date range can be left empty in the DateNullable editor.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
    public string SearchText { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
    public int SearchCustomerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
    public int SearchCorporationId { get; set; }

    /// <summary>
    /// View flags for hiding the corporation and store dropdowns; their filter ids and option lists
    /// stay on the model either way.
    /// </summary>
    public bool HideCorporationList { get; set; }
    public bool HideStoresList { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StoreName")]
    public int SearchStoreId { get; set; }

    public IList<SelectListItem> AvailableStores { get; set; }

    public IList<SelectListItem> AvailableCustomers { get; set; }
    public IList<SelectListItem> AvailableCorporations { get; set; }

    #endregion
}
