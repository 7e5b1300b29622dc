/*
 * Filters the detail-line grid to the lines of one assay through ElevChangedPartsAssayId,
 * alongside the paging fields of BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevChangedPartsAssayDetailSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        public int ElevChangedPartsAssayId { get; set; }

        #endregion
    }
}
