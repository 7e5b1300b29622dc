using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;


namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for internal plate admin screens. It prepares the general AddProduct search model, its
/// own search and grid models, and the edit form. The edit method's entity parameter is named
/// address, though it is an elev_gen_internal_plate.
/// </summary>
public interface IElevGenInternalPlateModelFactory
{
    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare ElevGenInternalPlate search model
    /// </summary>
    /// <param name="searchModel">ElevGenInternalPlate search model</param>
    /// <returns>ElevGenInternalPlate search model</returns>
    Task<ElevGenInternalPlateSearchModel> PrepareElevGenInternalPlateSearchModelAsync(ElevGenInternalPlateSearchModel searchModel);

    /// <param name="searchModel">ElevGenInternalPlate search model</param>
    /// <returns>ElevGenInternalPlate list model</returns>
    Task<ElevGenInternalPlateListModel> PrepareElevGenInternalPlateListModelAsync(ElevGenInternalPlateSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenInternalPlate model
    /// </summary>
    /// <param name="model">ElevGenInternalPlate model</param>
    /// <param name="address">ElevGenInternalPlate</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenInternalPlate model</returns>
    Task<ElevGenInternalPlateModel> PrepareElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model, elev_gen_internal_plate address, bool excludeProperties = false);

    /// <summary>
    /// Insert an ElevGenInternalPlate made from its model
    /// </summary>
    Task<elev_gen_internal_plate> InsertElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model);

    /// <summary>
    /// Update an ElevGenInternalPlate from its posted model
    /// </summary>
    Task<elev_gen_internal_plate> UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate, ElevGenInternalPlateModel model);

    /// <summary>
    /// Set the product picked in the lookup popup as the product of an ElevGenInternalPlate
    /// </summary>
    Task<elev_gen_internal_plate> AddProductToElevGenInternalPlateListAsync(int elevGenInternalPlateId, IList<Product> products);
}
