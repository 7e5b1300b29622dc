/*
 * Declares asynchronous create, update, delete and get-by-id members for elev_operation_method
 * records, plus a paged text search over them.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevOperationMethodService
    {
        Task InsertElevOperationMethodAsync(elev_operation_method elevOperationMethod);
        Task UpdateElevOperationMethodAsync(elev_operation_method elevOperationMethod);
        Task DeleteElevOperationMethodAsync(elev_operation_method elevOperationMethod);
        Task<elev_operation_method> GetElevOperationMethodByIdAsync(int elevOperationMethodId);

        /// <summary>
        /// Offers only a text filter and paging. pageSize defaults to int.MaxValue, so an unpaged
        /// call asks for every match in one page.
        /// </summary>
        Task<IPagedList<elev_operation_method>> GetAllElevOperationMethodsAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
