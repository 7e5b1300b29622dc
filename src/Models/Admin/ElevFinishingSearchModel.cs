/*
 * Holds the name filter for the ElevFinishing admin list, alongside the paging fields inherited
 * from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevFinishingSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string SearchElevFinishingName { get; set; }
    }
}
