using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_stage_materials_requisition entity.
/// </summary>
public class elev_stage_materials_requisition : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Gets or sets the num of elevators.
    /// </summary>
    public int NumOfElevators { get; set; }

    /// <summary>
    /// Gets or sets the request date UTC.
    /// </summary>
    public DateTime? RequestDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the corporation identifier.
    /// </summary>
    public int? CorporationId { get; set; }

    /// <summary>
    /// Gets or sets the contract identifier.
    /// </summary>
    public int ContractId { get; set; }

    /// <summary>
    /// Gets or sets the installation fee.
    /// </summary>
    public decimal? InstallationFee { get; set; }

    /// <summary>
    /// Gets or sets the technician identifier.
    /// </summary>
    public int TechnicianId { get; set; }

    /// <summary>
    /// Gets or sets the elev gen elevator identifier.
    /// </summary>
    public int ElevGenElevatorId { get; set; }

    /// <summary>
    /// Gets or sets the stage identifier.
    /// </summary>
    public int StageId { get; set; }

    /// <summary>
    /// Gets or sets the installation engineer identifier.
    /// </summary>
    public int InstallationEngineerId { get; set; }

    /// <summary>
    /// Gets or sets the store keeper identifier.
    /// </summary>
    public int StoreKeeperId { get; set; }

    /// <summary>
    /// Gets or sets the accountant identifier.
    /// </summary>
    public int AccountantId { get; set; }

    /// <summary>
    /// Gets or sets the created on UTC.
    /// </summary>
    public DateTime? CreatedOnUtc { get; set; }

    #endregion
}
