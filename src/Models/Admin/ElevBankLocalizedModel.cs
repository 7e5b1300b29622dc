/*
 * Carries one language's translated bank name and description. It is used as an entry of
 * ElevBankModel.Locales and is keyed by LanguageId.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevBankLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }
        #endregion
    }
}
