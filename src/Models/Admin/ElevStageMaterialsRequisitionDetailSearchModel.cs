/*
 * Limits the requisition line grid to the requisition whose id is in
 * ElevStageMaterialsRequisitionId.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageMaterialsRequisitionDetailSearchModel : BaseSearchModel
    {
        #region Properties

        public int ElevStageMaterialsRequisitionId { get; set; }
        #endregion
    }
}
