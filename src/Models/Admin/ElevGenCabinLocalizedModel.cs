/*
 * Holds one language's translation of a cabin's name, description and emergency lighting text.
 * InternalSize and the product and manufacture links have no localized counterpart here.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a cabin localized model
    /// </summary>
    public record ElevGenCabinLocalizedModel : ILocalizedLocaleModel
    {
        #region Ctor / Properties

        /// <summary>
        /// Names the language whose texts this entry carries.
        /// </summary>
        public int LanguageId { get; set; }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.EmergencyLighting")]
        public string EmergencyLighting { get; set; }

        #endregion
    }
}
