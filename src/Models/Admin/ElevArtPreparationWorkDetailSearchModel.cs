using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtPreparationWorkDetail search model for admin
    /// </summary>
    public record ElevArtPreparationWorkDetailSearchModel : BaseSearchModel
    {
        #region Properties
        /// <summary>
        /// elev_art_preparationwork
        /// </summary>
        public int ElevArtPreparationWorkId { get; set; }

        #endregion
    }
}
