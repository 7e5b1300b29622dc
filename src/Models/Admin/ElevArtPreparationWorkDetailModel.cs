using Nop.Web.Framework.Models;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a elev_art_preparationwork element model
    /// </summary>
    public record ElevArtPreparationWorkDetailModel : BaseNopEntityModel, ILocalizedModel<ElevArtPreparationWorkDetailLocalizedModel>
    {

        #region Properties
        /// <summary>
        /// elev_art_preparationwork
        /// </summary>
        public int ElevArtPreparationWorkId { get; set; }

        /// <summary>
        /// Name of the owning preparation work, shown on the line's form
        /// </summary>
        public string ElevArtPreparationWorkName { get; set; }


        /// <summary>
        /// preparation work
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_preparationwork")]
        public string PreprationWork { get; set; }

        /// <summary>
        /// Borrows the core display-order label rather than a plugin resource key, so this field's
        /// caption is not found among the plugin's own strings.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        /// <summary>
        /// DisplayOrder
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Translations only of PreprationWork, one per language.
        /// </summary>
        public IList<ElevArtPreparationWorkDetailLocalizedModel> Locales { get; set; }
        #endregion
    }
}
