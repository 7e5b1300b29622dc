/*
 * Filters the visits grid to one maintenance card by adding ElevMaintenanceCardId to the paging
 * fields inherited from BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceCardVisits search model
/// </summary>
public partial record ElevMaintenanceCardVisitsSearchModel : BaseSearchModel
{
    #region Ctor

    public ElevMaintenanceCardVisitsSearchModel()
    {
        
    }

    #endregion

    public int ElevMaintenanceCardId { get; set; }
}
