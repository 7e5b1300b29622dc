/*
 * Narrows the conditions grid to one contract through ElevMaintenanceContractId, on top of
 * BaseSearchModel's paging fields; the empty constructor leaves that id at 0.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceContractCondition search model
/// </summary>
public partial record ElevMaintenanceContractConditionSearchModel : BaseSearchModel
{
    #region Ctor

    public ElevMaintenanceContractConditionSearchModel()
    {
        
    }

    #endregion

    public int ElevMaintenanceContractId { get; set; }
}
