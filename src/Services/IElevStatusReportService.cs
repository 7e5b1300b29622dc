/*
 * Declares the async contract for elevator status reports, with a paged, filtered query, and
 * repeats the changed-item operations of IElevStatusReportChangedItemService, here taking the item
 * entity or a report id.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStatusReportService
	{
		Task InsertElevStatusReportAsync(elev_status_report elevStatusReport);

		Task UpdateElevStatusReportAsync(elev_status_report elevStatusReport);

		Task DeleteElevStatusReportAsync(elev_status_report elevStatusReport);

		Task<elev_status_report> GetElevStatusReportByIdAsync(int elevStatusReportId);

		/// <summary>
		/// The three nullable bools come after the paging arguments, so a call that sets them must
		/// name them or else pass every earlier argument too.
		/// </summary>
		Task<IPagedList<elev_status_report>> GetAllElevStatusReportsAsync(int contractId = 0,
			int customerId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
			string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue,
			bool? isWarrentyElevator = null, bool? isMaintenanceElevator = null, bool? isNewElevator = null);

		/// <summary>
		/// Changed-item members follow the report members' insert, update, delete and get pattern.
		/// </summary>
		Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

		Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

		Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

		Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId);

		Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemByelevStatusReportIdAsync(int elevStatusReportId);
	}
}
