/*
 * Edit model for a maintenance contract value, covering its price amounts, its written price and
 * its per-language names. It also embeds a search model for the value's instalments.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractValueLocalizedModel>
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        /// <summary>
        /// SumWithoutTax, Tax and TotalWithTax are bound as three separate decimals, and this model
        /// does not compute the total from the other two.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value.SumWithoutTax")]
        public decimal SumWithoutTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value.Tax")]
        public decimal Tax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value.TotalWithTax")]
        public decimal TotalWithTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value.WrittenPrice")]
        public string WrittenPrice { get; set; }

        public IList<ElevMaintenanceContractValueLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceContractValueLocalizedModel>();

        /// <summary>
        /// Created up front, so the nested instalment search model is not null; its
        /// ElevMaintenanceContractValueId stays 0 until set.
        /// </summary>
        public ElevMaintenanceContractValueDetailSearchModel ElevMaintenanceContractValueDetailSearchModel { get; set; } = new();
    }
}
