/*
 * Declares the async contract for elev_stop_reason records: insert, update, delete, fetch by id
 * and a paged text search, with every type written fully qualified.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial interface IElevStopResonService
	{

		System.Threading.Tasks.Task InsertElevStopResonAsync(Nop.Plugin.FenriNia.Eevator.Domain.elev_stop_reason elevStopReson);


		System.Threading.Tasks.Task UpdateElevStopResonAsync(Nop.Plugin.FenriNia.Eevator.Domain.elev_stop_reason elevStopReson);


		System.Threading.Tasks.Task DeleteElevStopResonAsync(Nop.Plugin.FenriNia.Eevator.Domain.elev_stop_reason elevStopReson);


		System.Threading.Tasks.Task<Nop.Plugin.FenriNia.Eevator.Domain.elev_stop_reason> GetElevStopResonByIdAsync(int elevStopResonId);


		/// <summary>
		/// pageSize defaults to int.MaxValue, asking for one page as large as an int allows.
		/// </summary>
		System.Threading.Tasks.Task<Nop.Core.IPagedList<Nop.Plugin.FenriNia.Eevator.Domain.elev_stop_reason>> GetAllElevStopResonsAsync(System.String searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);
	}
}
