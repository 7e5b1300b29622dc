namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

/// <summary>
/// Maps a label and type code to an index.
/// </summary>
public class TNAKeyMap
{
    #region Properties

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    public string label { get; set; }

    /// <summary>
    /// Gets or sets the type code.
    /// </summary>
    public string type_code { get; set; }

    /// <summary>
    /// Gets or sets the idx.
    /// </summary>
    public int IDX { get; set; }

    #endregion
}
