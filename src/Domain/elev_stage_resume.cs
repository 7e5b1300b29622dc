using System;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_stage_resume entity.
/// </summary>
public class elev_stage_resume : BaseEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the stage identifier.
    /// </summary>
    public int StageId { get; set; }

    /// <summary>
    /// Gets or sets the resume reason identifier.
    /// </summary>
    public int ResumeReasonId { get; set; }

    /// <summary>
    /// Gets or sets the resume date UTC.
    /// </summary>
    public DateTime? ResumeDateUtc { get; set; }

    /// <summary>
    /// Gets or sets when the entry was last saved (UTC).
    /// </summary>
    public DateTime? date_time { get; set; }

    /// <summary>
    /// Gets or sets whether the entry is marked deleted; such an entry is neither shown nor changed.
    /// </summary>
    public bool deleted { get; set; }

    #endregion
}
