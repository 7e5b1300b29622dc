/*
 * Describes one payment line of a contract value for the admin edit form: its stage and stage
 * detail, payment condition, percentage and amount, due and pay-off dates, paid flag, receipt
 * number, picture and pay order. Each Id field holds the value picked from a paired Available
 * list, while the matching Name field carries display text. Locales adds per-language Name,
 * PaymentCondition and PDF paths, and ElevArtContractValueId ties the line to its parent contract
 * value.
 */
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract detail model
/// </summary>
public record ElevArtContractValueDetailModel : BaseNopEntityModel, ILocalizedModel<ElevArtContractValueDetailLocalizedModel>
{
    #region Ctor

    public ElevArtContractValueDetailModel()
    {
        // Starts empty, so a post without locale entries saves none.
        Locales = new List<ElevArtContractValueDetailLocalizedModel>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Parent contract value's id; ElevArtContractValueDetailSearchModel carries a field of the
    /// same name.
    /// </summary>
    public int ElevArtContractValueId { get; set; }

    public string ReturnUrl { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value_detail.PaymentCondition")]
    public string PaymentCondition { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value_detail.PaymentPercentage")]
    public decimal PaymentPercentage { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value_detail.Payment")]
    public decimal Payment { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Stage")]
    public string ElevStageName { get; set; }

    /// <summary>
    /// Shares its display resource with ElevStageName: this is the value bound from
    /// AvailableElevStages, while ElevStageName is the text shown for it.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Stage")]
    public int ElevStageId { get; set; }

    public IList<SelectListItem> AvailableElevStages { get; set; }

    public IList<SelectListItem> AvailableElevStageDetails { get; set; }

    /// <summary>
    /// Value picked from AvailableElevStageDetails; ElevStageDetailName is its display text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail")]
    public int ElevStageDetailId { get; set; }

    public string ElevStageDetailName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PayOffDate")]
    public DateTime? PayOffDate { get; set; }

    /// <summary>
    /// Unlike PayOffDate this is not nullable, so a post that binds no value leaves it at
    /// DateTime.MinValue.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.DueDate")]
    public DateTime DueDate { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PaidOff")]
    public bool PaidOff { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PaymentReceiptNumber")]
    public string PaymentReceiptNumber { get; set; }

    /// <summary>
    /// Id of the picture chosen through the Picture editor template.
    /// </summary>
    [UIHint("Picture")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Picture")]
    public int PictureId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.PayOrder")]
    public int PayOrder { get; set; }

    #endregion

    #region Nested classes
    /// <summary>
    /// One entry per language, holding translated Name and PaymentCondition plus that language's
    /// uploaded PDF and signed PDF paths.
    /// </summary>
    public IList<ElevArtContractValueDetailLocalizedModel> Locales { get; set; }
    #endregion
}
