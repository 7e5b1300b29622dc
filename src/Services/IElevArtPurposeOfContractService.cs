/*
 * Declares asynchronous persistence for elev_art_purposeofcontract records: entity-based insert,
 * update and delete, lookup by int id, and a listing that takes an optional searchText with paging
 * that defaults to page 0 and int.MaxValue rows.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtPurposeOfContract service interface
/// </summary>
public interface IElevArtPurposeOfContractService
{
    Task InsertElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract);
    Task UpdateElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract);
    Task DeleteElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract);
    Task<elev_art_purposeofcontract> GetElevArtPurposeOfContractByIdAsync(int elevArtPurposeOfContractId);
    Task<IPagedList<elev_art_purposeofcontract>> GetAllElevArtPurposeOfContractsAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
