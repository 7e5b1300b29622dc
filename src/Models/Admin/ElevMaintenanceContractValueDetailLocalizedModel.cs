/*
 * Holds one language's translation of an instalment's Name and PaymentCondition; the detail model
 * keeps one such entry per language in its Locales list.
 */
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueDetailLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Names the language the two text values below belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract_value_detail.PaymentCondition")]
        public string PaymentCondition { get; set; }
    }
}
