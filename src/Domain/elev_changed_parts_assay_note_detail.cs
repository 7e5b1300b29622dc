using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_changed_parts_assay_note_detail : BaseEntity, ILocalizedEntity
{
    /// <summary>
    /// A line under an assay note; DisplayOrder may be null.
    /// </summary>
    public string Note { get; set; }
    public int? DisplayOrder { get; set; }
    public int ElevChangedPartsAssayNoteId { get; set; }

    /// <summary>
    /// When the row was created and last updated (UTC)
    /// </summary>
    public DateTime? Datecreated { get; set; }
    public DateTime? Dateupdated { get; set; }
}
