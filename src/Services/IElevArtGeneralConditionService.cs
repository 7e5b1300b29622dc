/*
 * Declares asynchronous persistence operations for elev_art_generalcondition records and their
 * elev_art_general_condition_detail rows in one contract, so a caller working on a condition and
 * its details needs only this dependency. Each insert, update and delete takes the entity itself,
 * while each lookup takes an int identifier.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtGeneralCondition service interface
/// </summary>
public interface IElevArtGeneralConditionService
{
    Task InsertElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition);
    Task UpdateElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition);
    Task DeleteElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition);
    Task<elev_art_generalcondition> GetElevArtGeneralConditionByIdAsync(int elevArtGeneralConditionId);
    /// <summary>
    /// With pageIndex 0 and pageSize int.MaxValue as defaults, a caller passing only searchText
    /// asks for the whole result as a single page.
    /// </summary>
    Task<IPagedList<elev_art_generalcondition>> GetAllElevArtGeneralConditionsAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
    Task InsertElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail);
    Task UpdateElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail);
    Task DeleteElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail);
    Task<elev_art_general_condition_detail> GetElevArtGeneralConditionDetailByIdAsync(int elevArtGeneralConditionDetailId);
}
