using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elevator stop type product search model
/// </summary>
public partial record ElevStopTypeProductSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Restricts the product list to a single stop type.
    /// </summary>
    public int ElevStopTypeId { get; set; }

    #endregion
}
