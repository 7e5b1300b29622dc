using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_changed_parts_assay_note : BaseEntity, ILocalizedEntity
{
    /// <summary>
    /// A note attached to an assay through ElevChangedPartsAssayId.
    /// </summary>
    public string Note { get; set; }
    public int ElevChangedPartsAssayId { get; set; }

    /// <summary>
    /// When the row was created and last updated (UTC)
    /// </summary>
    public DateTime? Datecreated { get; set; }
    public DateTime? Dateupdated { get; set; }
}
