using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev type product search model
/// </summary>
public record ElevStageTypeProductSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Id of the stage type whose linked products are listed.
    /// </summary>
    public int ElevStageTypeId { get; set; }

    #endregion
}
