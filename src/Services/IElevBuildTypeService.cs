/*
 * Declares asynchronous insert, update, delete and by-id lookup for elev_build_type records, plus
 * a listing filtered by an optional searchText whose paging defaults to page 0 with int.MaxValue
 * rows.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevBuildType service interface
/// </summary>
public interface IElevBuildTypeService
{
    Task InsertElevBuildTypeAsync(elev_build_type elevBuildType);
    Task UpdateElevBuildTypeAsync(elev_build_type elevBuildType);
    Task DeleteElevBuildTypeAsync(elev_build_type elevBuildType);
    Task<elev_build_type> GetElevBuildTypeByIdAsync(int elevBuildTypeId);
    Task<IPagedList<elev_build_type>> GetAllElevBuildTypesAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
