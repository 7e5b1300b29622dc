/*
 * Holds one language's translation of a contract value's Name, collected per language in the
 * Locales list of ElevMaintenanceContractValueModel.
 */
using Nop.Services.Localization;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
    }
}
