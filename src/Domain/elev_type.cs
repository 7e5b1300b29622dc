using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_type entity.
/// </summary>
public class elev_type : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }
    
    /// <summary>
    /// Gets or sets the full description.
    /// </summary>
    public string FullDescription { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the type is marked as deleted.
    /// </summary>
    public bool Deleted { get; set; }

    #endregion
}
