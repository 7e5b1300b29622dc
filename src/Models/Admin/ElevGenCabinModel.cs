/*
 * Admin edit model for a cabin. It holds the default-language texts, the internal size, the linked
 * product by id and name, and the manufacture reference by id and display text. It also carries
 * the options for choosing that manufacture and the per-language translations. A nested search
 * model lets the same page page through the products tied to this cabin. On a fresh instance the
 * constructor has already created every collection and the nested model, so none of them starts
 * out null.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevGenCabinModel : BaseNopEntityModel, ILocalizedModel<ElevGenCabinLocalizedModel>
    {
        #region Ctor

        public ElevGenCabinModel()
        {
            AvailableManufactureOf = new List<SelectListItem>();
            Locales = new List<ElevGenCabinLocalizedModel>();
            ElevGenCabinProductSearchModel = new ElevGenCabinProductSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.EmergencyLighting")]
        public string EmergencyLighting { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.InternalSize")]
        public string InternalSize {  get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
        public string ProductName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.elev_manufacture_of")]
        public int ElevManufactureOfId { get; set; }

        /// <summary>
        /// Holds the manufacture's display text next to ElevManufactureOfId, and both share one
        /// label resource.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.elev_manufacture_of")]
        public string ElevManufactureOf { get; set; }

        /// <summary>
        /// Options for a manufacture select list, which start empty until they are filled.
        /// </summary>
        public IList<SelectListItem> AvailableManufactureOf { get; set; }

        public IList<ElevGenCabinLocalizedModel> Locales { get; set; }

        #endregion

        #region Ctor / Properites

        /// <summary>
        /// Used on the product cabin list page
        /// </summary>
        public ElevGenCabinProductSearchModel ElevGenCabinProductSearchModel { get; set; }

        #endregion

    }
}
