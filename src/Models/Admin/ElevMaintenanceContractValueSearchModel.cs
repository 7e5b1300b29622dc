/*
 * Filters the admin list of contract values by title text, with paging values coming from
 * BaseSearchModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Services.Localization;


namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        /// <summary>
        /// Labelled with the same Name resource as the contract value's Name field.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string SearchTitle { get; set; }

        #endregion
    }
}
