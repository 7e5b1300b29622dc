/*
 * Filters the stage detail grid to the lines of the stage whose id is in ElevStageId.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageDetailSearchModel : BaseSearchModel
    {
        #region Properties

        public int ElevStageId { get; set; }
        #endregion
    }
}
