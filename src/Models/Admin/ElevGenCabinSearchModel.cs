/*
 * Filters for the cabin admin list: a title text and a manufacture id, plus the manufacture
 * options shown for picking one and the paging fields from BaseSearchModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a cabin search model
    /// </summary>
    public record ElevGenCabinSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevGenCabinSearchModel()
        {
            // Created empty so the view can enumerate the options even before any are added.
            AvailableManufactures = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
        public string SearchTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin.elev_manufacture_of")]
        public int SearchManufactureId { get; set; }

        public IList<SelectListItem> AvailableManufactures { get; set; }

        #endregion
    }
}
