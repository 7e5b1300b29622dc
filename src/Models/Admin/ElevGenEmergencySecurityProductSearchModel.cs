/*
 * Paging state for the product grid, narrowed to one emergency security entry by its id.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenEmergencySecurityProductSearchModel
    : BaseSearchModel
{
    #region Properties

    /// <summary>
    ///     Emergency security Id 
    /// </summary>
    public int ElevGenEmergencySecurityId { get; set; }

    #endregion
}
