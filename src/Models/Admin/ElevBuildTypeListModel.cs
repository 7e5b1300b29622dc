using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a build type list model
    /// </summary>
    public record ElevBuildTypeListModel : BasePagedListModel<ElevBuildTypeModel>
    {
    }
}
