/*
 * Carries one language's translation of an ElevFinishing's name and full description, as one entry
 * in the owning model's Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevFinishingLocalizedModel : ILocalizedLocaleModel
    {
        #region Ctor / Properties

        /// <summary>
        /// Names the language whose Name and FullDescription this entry carries.
        /// </summary>
        public int LanguageId { get; set; }

        #endregion

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }
    }
}
