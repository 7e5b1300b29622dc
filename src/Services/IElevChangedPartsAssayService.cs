/*
 * Declares persistence for elev_changed_parts_assay records and their
 * elev_changed_parts_assay_detail rows, with a listing that filters by approval, elevator number,
 * creation date range and search text.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevChangedPartsAssay service interface
/// </summary>
public interface IElevChangedPartsAssayService
{
    Task InsertElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);
    Task UpdateElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);
    Task DeleteElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);
    Task<elev_changed_parts_assay> GetElevChangedPartsAssayByIdAsync(int elevChangedPartsAssayId);
    /// <summary>
    /// customerApproved is a plain bool defaulting to false, so unlike the nullable flags on other
    /// listings it cannot be left unset; the remaining filters default to null and paging to page 0
    /// with int.MaxValue rows.
    /// </summary>
    Task<IPagedList<elev_changed_parts_assay>> GetAllElevChangedPartsAssaysAsync(bool customerApproved = false, string elevatorNum = null, DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);

    Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);
    Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);
    Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);
    Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId);
}
