/*
 * Admin view model for a preparation-work record, holding default-language Name, Description and
 * Body with per-language copies in Locales. It embeds an ElevArtPreparationWorkDetailSearchModel,
 * whose ElevArtPreparationWorkId ties the detail-line grid to this record. A DefaultRecord flag
 * completes it.
 */
using Nop.Web.Framework.Models;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a elev_art_preparationwork model
    /// </summary>
    public record ElevArtPreparationWorkModel : BaseNopEntityModel, ILocalizedModel<ElevArtPreparationWorkLocalizedModel>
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
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }

        /// <summary>
        /// Required by ILocalizedModel&lt;ElevArtPreparationWorkLocalizedModel&gt;, with one entry
        /// per language. It is null unless whoever builds the model assigns it.
        /// </summary>
        public IList<ElevArtPreparationWorkLocalizedModel> Locales { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }

        /// <summary>
        /// edit elev_art_preparationwork detail model
        /// </summary>
        public ElevArtPreparationWorkDetailSearchModel ElevArtPreparationWorkDetailSearchModel { get; set; }

        /// <summary>
        /// A plain bool; an unchecked or missing checkbox binds to false.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }
        #endregion
    }
}
