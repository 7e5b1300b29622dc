/*
 * Filter input for the internal plate list, adding a free-text title to the base paging fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevGenInternalPlateSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
        public string SearchTitle { get; set; }
    }
}
