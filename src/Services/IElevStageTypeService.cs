/*
 * Declares the contract for elevator stage types and for elev_product_stage_type rows that tie a
 * product id to a stage type id, with create, update, delete and lookups from either side of that
 * link.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStageTypeService
	{
		Task InsertElevStageTypeAsync(elev_stage_type elevStageType);

		Task UpdateElevStageTypeAsync(elev_stage_type elevStageType);

		Task DeleteElevStageTypeAsync(elev_stage_type elevStageType);

		Task<elev_stage_type> GetElevStageTypeByIdAsync(int elevStageTypeId);

		/// <summary>
		/// Gives only product ids, not link rows, for one stage type.
		/// </summary>
		Task<IList<int>> GetProductsOfElevStageTypeAsync(int elevStageTypeId);

		Task<IPagedList<elev_stage_type>> GetAllElevStageTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

		Task<IList<elev_product_stage_type>> GetProductElevStageTypesByProductIdAsync(int productId);

		/// <summary>
		/// pageSize defaults to 2147483647, the same value as int.MaxValue.
		/// </summary>
		Task<IPagedList<elev_product_stage_type>> GetProductElevStageTypesByElevStageTypeIdAsync(int elevStageTypeId, int pageIndex = 0, int pageSize = 2147483647);

		Task<elev_product_stage_type> GetProductElevStageTypeByIdAsync(int productElevStageTypeId);

		/// <summary>
		/// Synchronous, and it searches a list the caller already holds, matching on both ids.
		/// </summary>
		elev_product_stage_type FindProductElevStageType(IList<elev_product_stage_type> source, int productId, int elevStageTypeId);

		Task UpdateProductElevStageTypeAsync(elev_product_stage_type productElevStageType);

		Task InsertProductElevStageTypeAsync(elev_product_stage_type productElevStageType);

		Task DeleteProductElevStageTypeAsync(elev_product_stage_type productElevStageType);
	}
}
