using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtOpening localized model.
    /// </summary>
    public record ElevArtOpeningLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the language ID
        /// </summary>
        public int LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the body
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }

        #endregion
    }
}
