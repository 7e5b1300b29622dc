namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

/// <summary>
/// A holiday reduced to its id and name.
/// </summary>
public class HolidayDto
{
    #region Properties

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string name { get; set; }

    #endregion
}
