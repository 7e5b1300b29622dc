using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a dismissal notice detail list model
    /// </summary>
    public partial record ElevDismissalNoticeDetailListModel : BasePagedListModel<ElevDismissalNoticeDetailModel>
    {
    }
}
