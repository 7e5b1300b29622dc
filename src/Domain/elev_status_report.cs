using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_status_report entity.
/// </summary>
public class elev_status_report : BaseEntity, ILocalizedEntity, ISlugSupported
{
    #region Properties

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Gets or sets the status date UTC.
    /// </summary>
    public DateTime StatusDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the subject to acl.
    /// </summary>
    public bool SubjectToAcl { get; set; }

    /// <summary>
    /// Gets or sets the deleted.
    /// </summary>
    public bool Deleted { get; set; }

    /// <summary>
    /// Gets or sets the is warrenty elevator.
    /// </summary>
    public bool? IsWarrentyElevator { get; set; }

    /// <summary>
    /// Gets or sets the is maintenance elevator.
    /// </summary>
    public bool? IsMaintenanceElevator { get; set; }

    /// <summary>
    /// Gets or sets the is new elevator.
    /// </summary>
    public bool? IsNewElevator { get; set; }

    /// <summary>
    /// Gets or sets the corporate identifier.
    /// </summary>
    public int? CorporateId { get; set; }

    /// <summary>
    /// Gets or sets the contract identifier.
    /// </summary>
    public int? ContractId { get; set; }

    /// <summary>
    /// Gets or sets the customer identifier.
    /// </summary>
    public int? CustomerId { get; set; }

    /// <summary>
    /// Gets or sets the technician identifier.
    /// </summary>
    public int? TechnicianId { get; set; }

    /// <summary>
    /// Gets or sets the maintenance manager identifier.
    /// </summary>
    public int? MaintenanceManagerId { get; set; }

    /// <summary>
    /// Gets or sets the customer name.
    /// </summary>
    public string CustomerName { get; set; }

    /// <summary>
    /// Gets or sets the problem.
    /// </summary>
    public string Problem { get; set; }

    /// <summary>
    /// Gets or sets the reason of malfunction.
    /// </summary>
    public string ReasonOfMalfunction { get; set; }

    /// <summary>
    /// Gets or sets the general note.
    /// </summary>
    public string GeneralNote { get; set; }

    /// <summary>
    /// Gets or sets the customer note.
    /// </summary>
    public string CustomerNote { get; set; }

    /// <summary>
    /// Gets or sets the elevator num.
    /// </summary>
    public string ElevatorNum { get; set; }

    /// <summary>
    /// Gets or sets the created on UTC.
    /// </summary>
    public DateTime? CreatedOnUtc { get; set; }

    /// <summary>
    /// Gets or sets the elev gen elevator identifier.
    /// </summary>
    public int? ElevGenElevatorId { get; set; }

    #endregion
}
