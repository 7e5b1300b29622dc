using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents eLevator type
/// </summary>
public partial class ElevTypeService : IElevTypeService
{
    #region Fields

    private readonly IRepository<elev_type> _elevTypeRepository;

    #endregion

    #region Ctor

    public ElevTypeService(IRepository<elev_type> elevTypeRepository)
    {
        _elevTypeRepository = elevTypeRepository;
    }

    #endregion


	#region Methods

	/// <summary>
	/// Deletes an elevator type
	/// </summary>
	/// <param name="elevType">Elevator Type</param>
	public virtual async Task DeleteElevTypeAsync(elev_type elevType)
	{
		await _elevTypeRepository.DeleteAsync(elevType);
	}

	/// <summary>
	/// Gets all elevator types
	/// </summary>
	/// <param name="searchText">Search in Elevator Type Name and Description</param>
	/// <param name="pageIndex">Page index</param>
	/// <param name="pageSize">Page size</param>
	/// <returns>Elevator Types</returns>
	public virtual async Task<IPagedList<elev_type>> GetAllElevTypesAsync(string searchText = null,
		int pageIndex = 0, int pageSize = int.MaxValue)
	{
		// Builds the same filter, then sort, then page pipeline as the stop type search, so both
		// lists behave alike.
		var list = _elevTypeRepository.GetAllPagedAsync(query =>
		{
			// Whitespace-only text is treated as no search, so every elevator type is returned.
			if (!string.IsNullOrWhiteSpace(searchText))
				query = query.Where(elevType => elevType.Name.Contains(searchText) || elevType.FullDescription.Contains(searchText));

			// The name ordering happens before paging, which keeps each page consistent across
			// requests.
			query = query.OrderBy(elevType => elevType.Name);

			return query;
		}, pageIndex, pageSize);

		return await list;
	}

	/// <summary>
	/// Gets a elevator type
	/// </summary>
	/// <param name="elevTypeId">Elevator type identifier</param>
	/// <returns>Elevator type</returns>
	public virtual async Task<elev_type> GetElevTypeByIdAsync(int elevTypeId)
	{
		return await _elevTypeRepository.GetByIdAsync(elevTypeId);
	}

	/// <summary>
	/// Inserts an elevator type
	/// </summary>
	/// <param name="elevType">Elevator type</param>
	public virtual async Task InsertElevTypeAsync(elev_type elevType)
	{
		await _elevTypeRepository.InsertAsync(elevType);
	}

	/// <summary>
	/// Updates the elevator type
	/// </summary>
	/// <param name="elevType">Elevator type</param>
	public virtual async Task UpdateElevTypeAsync(elev_type elevType)
	{
		await _elevTypeRepository.UpdateAsync(elevType);
	}

	#endregion
}
