using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

/// <summary>
/// One user's state on one day, used for staff attendance.
/// </summary>
public class UserState
{
    #region Properties

    /// <summary>
    /// Gets or sets the user identifier.
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    public bool State { get; set; }

    /// <summary>
    /// Gets or sets the state day.
    /// </summary>
    public DateTime StateDay { get; set; }

    #endregion
}
