using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

/// <summary>
/// A department with the ids of its employees found open within a date range.
/// </summary>
public class DepartmentWithOpenEmployeesInDateRange
{
    #region Properties

    /// <summary>
    /// Gets or sets the department identifier.
    /// </summary>
    public int DepartmentId { get; set; }

    /// <summary>
    /// Gets or sets the opened employees.
    /// </summary>
    public List<int> OpenedEmployees { get; set; }

    #endregion
}
