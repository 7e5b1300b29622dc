/*
 * Edit model for one payment instalment of a maintenance contract value, linked to its parent
 * through ElevMaintenanceContractValueId. It carries the instalment's amounts, dates, paid state
 * and receipt data. Through ILocalizedModel, its translatable text is also edited per language in
 * Locales.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueDetailModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractValueDetailLocalizedModel>
    {
        public int ElevMaintenanceContractValueId { get; set; }

        /// <summary>
        /// Name of the contract value the instalment belongs to, shown in the payments list.
        /// </summary>
        public string ContractName { get; set; }

        public string ReturnUrl { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value_detail.PaymentCondition")]
        public string PaymentCondition { get; set; }

        /// <summary>
        /// PaymentPercentage and Payment are bound as two separate decimals, and nothing in this
        /// model derives one from the other.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value_detail.PaymentPercentage")]
        public decimal PaymentPercentage { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value_detail.Payment")]
        public decimal Payment { get; set; }

        /// <summary>
        /// PayOffDate is nullable and can stay empty for an unpaid instalment, whereas the
        /// non-nullable DueDate always holds a value even though it uses the DateNullable editor.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PayOffDate")]
        public DateTime? PayOffDate { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.DueDate")]
        public DateTime DueDate { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PaidOff")]
        public bool PaidOff { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.StageDetail.PaymentReceiptNumber")]
        public string PaymentReceiptNumber { get; set; }

        /// <summary>
        /// PictureId holds the id of a stored picture, and the Picture hint selects the picture
        /// editor template for it.
        /// </summary>
        [UIHint("Picture")]
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Picture")]
        public int PictureId { get; set; }

        /// <summary>
        /// The payment receipt's picture uploaded with the instalment; stored as PictureId.
        /// </summary>
        public Microsoft.AspNetCore.Http.IFormFile PictureFormFile { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.PayOrder")]
        public int PayOrder { get; set; }

        /// <summary>
        /// Starts as an empty list, so code that adds one entry per language never meets null.
        /// </summary>
        public IList<ElevMaintenanceContractValueDetailLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceContractValueDetailLocalizedModel>();

    }
}
