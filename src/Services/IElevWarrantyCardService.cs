/*
 * Declares the async contract for elevator warranty cards and their visit rows; cards get a
 * filtered, paged query, while visits are reached only by id.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevWarrantyCardService
	{
		Task InsertElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

		Task UpdateElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

		Task DeleteElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

		Task<elev_warranty_card> GetElevWarrantyCardByIdAsync(int elevWarrantyCardId);

		/// <summary>
		/// Filters by customer, contract, elevator number text and a nullable UTC date range, all
		/// defaulting to 0 or null.
		/// </summary>
		Task<IPagedList<elev_warranty_card>> GetAllElevWarrantyCardsAsync(int customerId = 0,
			int contractId = 0, string elevatorNum = null, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
			string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

		#region elev_warranty_card_visit
		/// <summary>
		/// Visit members take elev_warranty_card_visit entities, in the same order as the card
		/// members.
		/// </summary>
		Task InsertElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);

		Task UpdateElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);

		Task DeleteElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);
		Task<elev_warranty_card_visit> GetElevWarrantyCardVisitByIdAsync(int elevWarrantyCardVisitId);

		#endregion
	}
}
