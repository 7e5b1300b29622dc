using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaterialRequestDetail search model
/// </summary>
public partial record ElevMaterialRequestDetailSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Scopes the line-item grid to a single material request. A value of zero matches no saved
    /// request.
    /// </summary>
    public int ElevMaterialRequestId { get; set; }

    #endregion

}
