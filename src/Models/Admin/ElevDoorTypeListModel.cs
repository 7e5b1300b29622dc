using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a door types list model
    /// </summary>
    public partial record ElevDoorTypeListModel : BasePagedListModel<ElevDoorTypeModel>
    {
    }
}
