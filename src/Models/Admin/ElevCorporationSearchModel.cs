/*
 * Holds the corporation list's single filter, a name string, alongside the paging settings that
 * BaseSearchModel supplies.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a corporation search model
    /// </summary>
    public partial record ElevCorporationSearchModel : BaseSearchModel
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchCorporation")]
        public string SearchElevCorporationName { get; set; }

        #endregion
    }
}
