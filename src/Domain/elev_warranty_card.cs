using System;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_warranty_card entity.
/// </summary>
public class elev_warranty_card : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    #region Properties

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the warranty start date UTC.
    /// </summary>
    public DateTime WarrantyStartDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the warranty months.
    /// </summary>
    public int WarrantyMonths { get; set; }

    /// <summary>
    /// Gets or sets the warranty end date UTC.
    /// </summary>
    public DateTime WarrantyEndDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the elevator num.
    /// </summary>
    public string ElevatorNum { get; set; }

    /// <summary>
    /// Gets or sets the contract identifier.
    /// </summary>
    public int ContractId { get; set; }

    /// <summary>
    /// Gets or sets the deleted.
    /// </summary>
    public bool Deleted { get; set; }

    /// <summary>
    /// Gets or sets the subject to acl.
    /// </summary>
    public bool SubjectToAcl { get; set; }

    /// <summary>
    /// Gets or sets the customer identifier.
    /// </summary>
    public int CustomerId { get; set; }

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
