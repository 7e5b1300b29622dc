using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product cabin list model
    /// </summary>
    public record ElevGenCabinProductListModel : BasePagedListModel<ElevGenCabinProductModel>
    {
    }
}
