using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a manufacturer list model
    /// </summary>
    public record ElevManufactureOfListModel : BasePagedListModel<ElevManufactureOfModel>
    {

    }
}
