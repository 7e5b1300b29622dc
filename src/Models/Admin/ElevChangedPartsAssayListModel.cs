using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a changed parts assay list model
    /// </summary>
    public record ElevChangedPartsAssayListModel : BasePagedListModel<ElevChangedPartsAssayModel>
    {
    }
}
