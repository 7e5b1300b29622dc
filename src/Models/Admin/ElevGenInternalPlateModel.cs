/*
 * Admin edit model for an internal plate, holding its default name and description, the id and
 * name of one linked product, and translations by language.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevGenInternalPlateModel : BaseNopEntityModel, ILocalizedModel<ElevGenInternalPlateLocalizedModel>
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
        public string ProductName { get; set; }
        
        /// <summary>
        /// No constructor sets this list, so it stays null until code assigns it.
        /// </summary>
        public IList<ElevGenInternalPlateLocalizedModel> Locales { get; set; }
    }
}
