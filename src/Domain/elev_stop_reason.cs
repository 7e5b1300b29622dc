using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_stop_reason entity.
/// </summary>
public class elev_stop_reason : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the full desription.
    /// </summary>
    public string FullDesription { get; set; }

    #endregion
}
