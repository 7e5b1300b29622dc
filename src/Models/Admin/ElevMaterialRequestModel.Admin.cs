/*
 * Backs the admin create and edit form of a material request. It carries the request's own fields
 * and its handling status flags. It holds the ids of the linked requester, contract, elevator and
 * stage, each with a display-name string and an option list for choosing it. It also embeds a
 * detail search model whose ElevMaterialRequestId can scope the item-line list to this request.
 * Per-language Title entries go in Locales.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevMaterialRequest record model
/// </summary>
public partial record ElevMaterialRequestModel : BaseNopEntityModel, ILocalizedModel<ElevMaterialRequestLocalizedModel>
{
    #region Ctor

    public ElevMaterialRequestModel()
    {
        // Created here so the nested search model is not null right after construction; its
        // ElevMaterialRequestId stays 0 until a caller sets it.
        ElevMaterialRequestDetailSearchModel = new ElevMaterialRequestDetailSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.Description")]
    public string Description { get; set; }

    /// <summary>
    /// Nullable, so a request may have no date set.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.RequestDateUtc")]
    public DateTime? RequestDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.ForDamage")]
    public bool ForDamage { get; set; }

    /// <summary>
    /// Status flags of the request's handling; a new request starts with all of them cleared.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsRequestPlaced")]
    public bool IsRequestPlaced { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsUserAccepted")]
    public bool IsUserAccepted { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsAdminAccepted")]
    public bool IsAdminAccepted { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsComplete")]
    public bool IsComplete { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsConverted")]
    public bool IsConverted { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.IsTransitionDone")]
    public bool IsTransitionDone { get; set; }

    /// <summary>
    /// RequesterId, ContractId, ElevGenElevatorId and StageId are plain ints that default to 0 when
    /// unbound. Each matching *Name string has no label attribute.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.RequesterId")]
    public int RequesterId { get; set; }
    public string RequesterName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.ContractId")]
    public int ContractId { get; set; }
    public string ContractName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.ElevGenElevatorId")]
    public int ElevGenElevatorId { get; set; }

    public string ElevGenElevatorName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.StageId")]
    public int StageId { get; set; }
    public string StageName { get; set; }

    #endregion
    /// <summary>
    /// The four option lists start empty rather than null and stay empty until whoever prepares the
    /// model fills them.
    /// </summary>
    public IList<SelectListItem> AvailableElevGenElevators { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> AvailableContracts { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> AvailableStageDetails { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> AvailableRequesters { get; set; } = new List<SelectListItem>();

    #region Nested classes

    /// <summary>
    /// Has no initializer, so Locales is null until assigned, unlike the option lists and the
    /// detail search model.
    /// </summary>
    public IList<ElevMaterialRequestLocalizedModel> Locales { get; set; }
    public ElevMaterialRequestDetailSearchModel ElevMaterialRequestDetailSearchModel { get; set; }



    #endregion
}
