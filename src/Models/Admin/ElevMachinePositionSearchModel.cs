/*
 * Filter input for the machine position list, adding a name search field to the base paging
 * fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevMachinePositionSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string SearchLabelName { get; set; }
    }
}
