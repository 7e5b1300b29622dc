using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev_stage_materials_requisition_detail service implementation
/// </summary>
public partial class ElevStageMaterialsRequisitionDetailService : IElevStageMaterialsRequisitionDetailService
{
    #region Fields

    private readonly IRepository<elev_stage_materials_requisition_detail> _elevStageMaterialsRequisitionDetailRepository;

    #endregion

    #region Ctor

    public ElevStageMaterialsRequisitionDetailService(IRepository<elev_stage_materials_requisition_detail> elevStageMaterialsRequisitionDetailRepository)
    {
        _elevStageMaterialsRequisitionDetailRepository = elevStageMaterialsRequisitionDetailRepository;
    }

    #endregion

    #region Methods    

    /// <summary>
    /// Deletes a elev_stage_materials_requisition_detail
    /// </summary>
    /// <param name="elevStageMaterialsRequisitionDetail">The elev_stage_materials_requisition_detail</param>
    public virtual async Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
    {
        await _elevStageMaterialsRequisitionDetailRepository.DeleteAsync(elevStageMaterialsRequisitionDetail);
    }

    /// <summary>
    /// Deletes all elev_stage_materials_requisition_details
    /// </summary>
    /// <param name="elevStageMaterialsRequisition">The elev_stage_materials_requisition identifier</param>
    public virtual async Task DeleteElevStageMaterialsRequisitionDetailsAsync(int elevStageMaterialsRequisition)
    {
        // Details of the requisition are read first, then deleted one by one through the
        // single-delete method; an id with no details does nothing.
        var elevStageMaterialsRequisitionDetails = await GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(elevStageMaterialsRequisition);
        foreach (var elevStageMaterialsRequisitionDetail in elevStageMaterialsRequisitionDetails)
        {
            // Deletes are awaited in sequence with no shared transaction, so an exception stops
            // the loop and keeps the details not yet reached.
            await DeleteElevStageMaterialsRequisitionDetailAsync(elevStageMaterialsRequisitionDetail);
        }
    }

    /// <summary>
    /// Gets a elev_stage_materials_requisition_detail 
    /// </summary>
    /// <param name="elevStageMaterialsRequisitionDetailId">The elev_stage_materials_requisition_detail identifier</param>
    /// <returns>elev_stage_materials_requisition_detail</returns>
    public virtual async Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId)
    {
        return await _elevStageMaterialsRequisitionDetailRepository.GetByIdAsync(elevStageMaterialsRequisitionDetailId);
    }

    /// <summary>
    /// Gets all elev_stage_materials_requisition_details
    /// </summary>
    /// <param name="elevStageMaterialsRequisitionId">The elev_stage_materials_requisition_id identifier</param>
    /// <returns>List of elev_stage_materials_requisition_details</returns>
    public virtual async Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(int elevStageMaterialsRequisitionId)
    {
        // Rows are sorted by id, so the requisition lines come back in insertion order when ids
        // increase.
        var query = from cr in _elevStageMaterialsRequisitionDetailRepository.Table
                    where cr.ElevStageMaterialsRequisitionId == elevStageMaterialsRequisitionId
                    orderby cr.Id
                    select cr;
        
        return await query.ToListAsync();
    }

    /// <summary>
    /// Gets all elev_stage_materials_requisition_details
    /// </summary>
    /// <returns>List of elev_stage_materials_requisition_details</returns>
    public virtual async Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsAsync()
    {
        // Every requisition line in the table is read at once, unpaged and unfiltered.
        var query = from cr in _elevStageMaterialsRequisitionDetailRepository.Table
                    orderby cr.Id
                    select cr;
        return await query.ToListAsync();
    }

    /// <summary>
    /// Inserts a elev_stage_materials_requisition_detail
    /// </summary>
    /// <param name="elevStageMaterialsRequisitionDetail">The elev_stage_materials_requisition_detail</param>
    public virtual async Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
    {
        await _elevStageMaterialsRequisitionDetailRepository.InsertAsync(elevStageMaterialsRequisitionDetail);
    }

    /// <summary>
    /// Updates the elev_stage_materials_requisition_detail
    /// </summary>
    /// <param name="elevStageMaterialsRequisitionDetail">The elev_stage_materials_requisition_detail</param>
    public virtual async Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
    {
        await _elevStageMaterialsRequisitionDetailRepository.UpdateAsync(elevStageMaterialsRequisitionDetail);
    }

    /// <summary>
    /// Will try and find the product id in the database
    /// </summary>
    public virtual bool IsProductForMaterialsRequisitionParentFound(int elevStageMaterialsRequisitionId, int productId)
    {
        // Every line of this requisition counts.
        var product = from p in _elevStageMaterialsRequisitionDetailRepository.Table
                      where p.ElevStageMaterialsRequisitionId.Equals(elevStageMaterialsRequisitionId)
                      where p.ProductId.Equals(productId)
                      select p;

        // Any stops at the first matching row, and the call runs synchronously, blocking the
        // caller until the database answers; true means the product is already a line of
        // this requisition.
        return product.Any();
    }

    #endregion
}
