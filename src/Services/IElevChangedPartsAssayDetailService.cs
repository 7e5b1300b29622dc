/*
 * Declares a detail-only contract for elev_changed_parts_assay_detail rows, built like the
 * preparation work detail contract: single and by-parent deletion, lookups by id, by parent id and
 * unfiltered, plus insert and update.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public interface IElevChangedPartsAssayDetailService
{
    Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail aWorkDetail);

    /// <summary>
    /// Deletes elevChangedPartsAssay details
    /// </summary>
    /// <param name="elevChangedPartsAssay">ElevChangedPartsAssay identifier</param>
    Task DeleteElevChangedPartsAssayDetailsAsync(int elevChangedPartsAssay);

    Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId);

    /// <summary>
    /// Gets elevChangedPartsAssay details
    /// </summary>
    /// <param name="elevChangedPartsAssayId">ElevChangedPartsAssay identifier</param>
    /// <returns>elevChangedPartsAssay details</returns>
    Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(int elevChangedPartsAssayId);

    /// <summary>
    /// Returns every row as an unpaged IList, taking no filter.
    /// </summary>
    Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsAsync();

    /// <summary>
    /// Insert and update each take the whole entity, as the single delete above does.
    /// </summary>
    Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail aWorkDetail);

    Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail aWorkDetail);
}
