/*
 * Holds the name and full description of a stop reason in one language, with one instance per
 * language identified by LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopResonLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Language that these texts belong to.
        /// </summary>
        public int LanguageId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDesription { get; set; }
    }
}
