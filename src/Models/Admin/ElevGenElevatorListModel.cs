using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an elevator list model
    /// </summary>
    public record ElevGenElevatorListModel : BasePagedListModel<ElevGenElevatorModel>
    {

    }
}
