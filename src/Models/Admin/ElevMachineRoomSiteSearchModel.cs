/*
 * Filter input for the machine room site list, adding a name search field to the base paging
 * fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevMachineRoomSiteSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string SearchLabelName { get; set; }
    }
}
