using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an elev_art_preparationwork localized model.
    /// </summary>
    public record ElevArtPreparationWorkDetailLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the language ID
        /// </summary>
        public int LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the preparation work
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_preparationwork")]
        public string PreprationWork { get; set; }
        #endregion
    }
}
