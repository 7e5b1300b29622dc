/*
 * Paging input for listing the changed items that belong to one status report, selected by
 * ElevStatusReportId.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStatusReportChangedItemSearchModel : BaseSearchModel
    {
        #region Properties
        
        public int ElevStatusReportId { get; set; }

        #endregion
    }
}
