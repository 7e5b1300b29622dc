/*
 * Declares the async contract for elevator types: insert, update, delete, fetch by id and a paged
 * list filtered by optional search text, with pageSize defaulting to int.MaxValue.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevTypeService
	{
		Task InsertElevTypeAsync(elev_type elevType);

		Task UpdateElevTypeAsync(elev_type elevType);

		Task DeleteElevTypeAsync(elev_type elevType);

		Task<elev_type> GetElevTypeByIdAsync(int elevTypeId);

		Task<IPagedList<elev_type>> GetAllElevTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);
	}
}
