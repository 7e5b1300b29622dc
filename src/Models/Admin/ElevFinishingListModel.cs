using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a finishings list model
    /// </summary>
    public partial record ElevFinishingListModel : BasePagedListModel<ElevFinishingModel>
    {
    }
}
