namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

/// <summary>
/// A stage as listed for a choice, carrying its own id and the linked elev stage id.
/// </summary>
public class StageDto
{
    #region Fields

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// Gets or sets the elev stage identifier.
    /// </summary>
    public int ElevStageId { get; set; }
    #endregion
}

/// <summary>
/// Lower-case property names, kept as they stand, unlike StageDto.
/// </summary>
public class StageDetailDto
{
    #region Fields

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string name { get; set; }
    #endregion

}
