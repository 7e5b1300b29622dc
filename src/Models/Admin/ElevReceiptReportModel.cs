/*
 * Edit model for a single elevator receipt report, combining its default-language texts, approval
 * flags, report number and date with the ids of the linked customer, elevator, contract and
 * representatives. Through ILocalizedModel it carries a Locales list with one
 * ElevReceiptReportLocalizedModel per language for Title, PledgeTitle, Header and Footer. It also
 * embeds a pledge search model used to page through the report's pledges.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevReceiptReportModel : BaseNopEntityModel, ILocalizedModel<ElevReceiptReportLocalizedModel>
    {
        /// <summary>
        /// Starts with an empty Locales list and a fresh pledge search model, so both are non-null
        /// before any data is loaded.
        /// </summary>
        public ElevReceiptReportModel()
        {
            Locales = new List<ElevReceiptReportLocalizedModel>();
            ElevReceiptReportPledgeSearchModel = new ElevReceiptReportPledgeSearchModel();
        }

        /// <summary>
        /// The dropdown options are public fields rather than properties. ASP.NET Core model
        /// binding only fills properties, so these are set in code when the model is built and are
        /// not read back from a post.
        /// </summary>
        public IList<SelectListItem> AvailableEnterpriseRepresentatives;
        public IList<SelectListItem> AvailableCustomerRepresentatives;
        public IList<SelectListItem> AvailableContracts;
        public IList<SelectListItem> AvailableElevators;
        public string ReturnUrl { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutes.ReportNumber")]
        public string ReportNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutes.ReportDateUtc")]
        public DateTime? ReportDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
        public int CustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
        public bool ApprovedByCustomer { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
        public bool ApprovedByOwner { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutes.PledgeTitle")]
        public string PledgeTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Header")]
        public string Header { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Footer")]
        public string Footer { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Elevator")]
        public int ElevGenElevatorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.EnterpriseAgent")]
        public int EnterpriseRepresentativeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerAgent")]
        public int CustomerRepresentativeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Contract")]
        public int ContractId { get; set; }
        /// <summary>
        /// Display name of the contract chosen by ContractId; it has no resource label of its own.
        /// </summary>
        public string ContractName { get; set; }
        public IList<ElevReceiptReportLocalizedModel> Locales { get; set; }
        public ElevReceiptReportPledgeSearchModel ElevReceiptReportPledgeSearchModel { get; set; }
    }
}
