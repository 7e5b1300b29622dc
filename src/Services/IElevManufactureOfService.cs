/*
 * Declares asynchronous create, update, delete and get-by-id members for elev_manufacture_of
 * records, plus a paged text search over them.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevManufactureOfService
    {
        Task InsertElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);
        Task UpdateElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);
        Task DeleteElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);
        Task<elev_manufacture_of> GetElevManufactureOfByIdAsync(int elevManufactureOfId);

        /// <summary>
        /// pageSize defaults to int.MaxValue, so a call without paging asks for every match in one
        /// page.
        /// </summary>
        Task<IPagedList<elev_manufacture_of>> GetAllElevManufactureOfsAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
