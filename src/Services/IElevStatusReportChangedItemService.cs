/*
 * Declares the async contract for changed-item rows of elevator status reports, reached one at a
 * time, by parent report id, or all together.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStatusReportChangedItemService
	{
		Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item aWorkDetail);

		/// <summary>
		/// Takes a report id, not an entity, unlike the single-item delete above.
		/// </summary>
		Task DeleteElevStatusReportChangedItemsAsync(int elevStatusReport);

		Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId);

		Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsByElevStatusReportIdAsync(int elevStatusReportId);

		Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsAsync();

		Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item aWorkDetail);

		Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item aWorkDetail);
	}
}
