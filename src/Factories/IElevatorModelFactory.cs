using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevator model factory
    /// </summary>
    public partial interface IElevatorModelFactory
    {
        /// <summary>
        /// Prepare door type search model
        /// </summary>
        /// <param name="searchModel">Door type search model</param>
        /// <returns>Door type search model</returns>
        Task<ElevDoorTypeSearchModel> PrepareElevDoorTypeSearchModelAsync(ElevDoorTypeSearchModel searchModel);

        /// <summary>
        /// Prepare paged door type list model
        /// </summary>
        /// <param name="searchModel">Door type search model</param>
        /// <returns>Door type list model</returns>
        Task<ElevDoorTypeListModel> PrepareElevDoorTypeListModelAsync(ElevDoorTypeSearchModel searchModel);

        /// <summary>
        /// Prepare door type model
        /// </summary>
        /// <param name="model">Door type model</param>
        /// <param name="elevDoorType">Door type</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Door type model</returns>
        Task<ElevDoorTypeModel> PrepareElevDoorTypeModelAsync(ElevDoorTypeModel model, elev_door_type elevDoorType, bool excludeProperties = false);

        /// <summary>
        /// Prepare door type product search model
        /// </summary>
        /// <param name="searchModel">Door type product search model</param>
        /// <param name="elevDoorType">Door type</param>
        /// <returns>Door type product search model</returns>
        Task<ElevDoorTypeProductSearchModel> PrepareElevDoorTypeProductSearchModelAsync(ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType);

        /// <summary>
        /// Prepare paged door type product list model
        /// </summary>
        /// <param name="searchModel">Door type product search model</param>
        /// <param name="elevDoorType">ELevDoorType</param>
        /// <returns>ELevDoorType product list model</returns>
        Task<ElevDoorTypeProductListModel> PrepareElevDoorTypeProductListModelAsync(ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType);

        /// <summary>
        /// Prepare product search model to add to the door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the door type</param>
        /// <returns>Product search model to add to the door type</returns>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare paged product list model to add to the door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the door type</param>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <returns>Product list model to add to the door type</returns>
        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel, int elevDoorTypeId);
    }
}
