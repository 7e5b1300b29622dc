using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a dismissal notice detail search model
    /// </summary>
    public partial record ElevDismissalNoticeDetailSearchModel : BaseSearchModel
    {
        #region Properties

        /// <summary>
        /// Parent notice whose detail lines are listed on the page.
        /// </summary>
        public int ElevDismissalNoticeId { get; set; }

        #endregion
    }
}
