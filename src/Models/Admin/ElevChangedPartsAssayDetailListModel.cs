using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a changed parts assay detail list model
    /// </summary>
    public record ElevChangedPartsAssayDetailListModel : BasePagedListModel<ElevChangedPartsAssayDetailModel>
    {
        #region Ctor

        #endregion
    }
}
