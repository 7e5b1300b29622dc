/*
 * Declares persistence for elev_bank records; the interface is partial, so further members may be
 * declared in another part.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevBank service interface
/// </summary>
public partial interface IElevBankService
{
    Task DeleteElevBankAsync(elev_bank elevBank);
    Task<elev_bank> GetElevBankByIdAsync(int elevBankId);
    Task InsertElevBankAsync(elev_bank elevBank);
    Task UpdateElevBankAsync(elev_bank elevBank);

    /// <summary>
    /// corporateId defaults to 0 when a caller does not pass one, alongside an optional searchText
    /// and the usual paging defaults.
    /// </summary>
    Task<IPagedList<elev_bank>> GetAllElevBanksAsync(int corporateId = 0, string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
