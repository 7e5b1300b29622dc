/*
 * Declares the contract for elevator stop types and for elev_product_stop_type rows linking a
 * product id to a stop type id, mirroring IElevStageTypeService member for member.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStopTypeService
	{
		Task InsertElevStopTypeAsync(elev_stop_type elevStopType);

		Task UpdateElevStopTypeAsync(elev_stop_type elevStopType);

		Task DeleteElevStopTypeAsync(elev_stop_type elevStopType);

		Task<elev_stop_type> GetElevStopTypeByIdAsync(int elevStopTypeId);

		Task<IPagedList<elev_stop_type>> GetAllElevStopTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

		/// <summary>
		/// Unlike its stage-type counterpart, this takes a nullable id, so null can be passed; what
		/// null means rests with the implementation.
		/// </summary>
		Task<IList<int>> GetProductsOfElevStopTypeAsync(int? elevStopTypeId);

		Task<IList<elev_product_stop_type>> GetProductElevStopTypesByProductIdAsync(int productId);

		Task<IPagedList<elev_product_stop_type>> GetProductElevStopTypesByElevStopTypeIdAsync(int elevStopTypeId, int pageIndex = 0, int pageSize = 2147483647);

		Task<elev_product_stop_type> GetProductElevStopTypeByIdAsync(int productElevStopTypeId);

		/// <summary>
		/// Synchronous lookup in a caller-held list, matched on both product id and stop type id.
		/// </summary>
		elev_product_stop_type FindProductElevStopType(IList<elev_product_stop_type> source, int productId, int elevStopTypeId);

		Task UpdateProductElevStopTypeAsync(elev_product_stop_type productElevStopType);

		Task InsertProductElevStopTypeAsync(elev_product_stop_type productElevStopType);

		Task DeleteProductElevStopTypeAsync(elev_product_stop_type productElevStopType);
	}
}
