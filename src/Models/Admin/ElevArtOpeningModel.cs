using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtOpening model
    /// </summary>
    public record ElevArtOpeningModel : BaseNopEntityModel, ILocalizedModel<ElevArtOpeningLocalizedModel>
    {

        #region Properties
        /// <summary>
        /// name
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        /// <summary>
        /// description
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Per-language copies of name, description and body, keyed by LanguageId.
        /// </summary>
        public IList<ElevArtOpeningLocalizedModel> Locales { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }

        /// <summary>
        /// Flag marking this record as the default one; it is just a bool here, so nothing in the
        /// model stops several records from carrying it.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        /// <summary>
        /// DefaultRecord;
        /// </summary>
        public bool DefaultRecord { get; set; }

        /// <summary>
        /// Whether the edit page was opened from the admin tour
        /// </summary>
        public bool ShowTour { get; set; }
        #endregion
    }
}
