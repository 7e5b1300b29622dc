using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a dismissal notice list model
    /// </summary>
    public partial record ElevDismissalNoticeListModel : BasePagedListModel<ElevDismissalNoticeModel>
    {
    }
}
