/*
 * Admin edit model for a machine room site, holding its default name, its full description and a
 * list of translations by language.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevMachineRoomSiteModel : BaseNopEntityModel, ILocalizedModel<ElevMachineRoomSiteLocalizedModel>
    {
        public ElevMachineRoomSiteModel()
        {
            // The list starts empty rather than null, so translations can be added or listed
            // without a null check.
            Locales = new List<ElevMachineRoomSiteLocalizedModel>();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }

        public IList<ElevMachineRoomSiteLocalizedModel> Locales { get; set; }
    }
}
