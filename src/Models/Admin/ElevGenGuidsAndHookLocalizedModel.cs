/*
 * Holds one language's translation of a record's name and description, so the admin edit form can
 * keep a separate copy for each language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevGenGuidsAndHookLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies the language these translated values belong to.
        /// </summary>
        public int LanguageId { get; set; }

        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }
    }
}
