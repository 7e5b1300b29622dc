using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevDoorType model factory
    /// </summary>
    public partial interface IElevDoorTypeModelFactory
    {
        /// <summary>
        /// Prepare elevDoorType search model
        /// </summary>
        /// <param name="searchModel">elevDoorType search model</param>
        /// <returns>elevDoorType search model</returns>
        Task<ElevDoorTypeSearchModel> PrepareElevDoorTypeSearchModelAsync(ElevDoorTypeSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevDoorType list model
        /// </summary>
        /// <param name="searchModel">elevDoorType search model</param>
        /// <returns>elevDoorType list model</returns>
        Task<ElevDoorTypeListModel> PrepareElevDoorTypeListModelAsync(ElevDoorTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elevDoorType model
        /// </summary>
        /// <param name="model">elevDoorType model</param>
        /// <param name="address">elevDoorType</param>
        /// <returns>elevDoorType model</returns>
        Task<ElevDoorTypeModel> PrepareElevDoorTypeModelAsync(ElevDoorTypeModel model, elev_door_type address, bool excludeProperties = false);

        /// <summary>
        /// Builds the product picker list for a door type, reusing the same AddProduct search and
        /// list model types as the dismissal notice picker.
        /// </summary>
        Task<AddProductListModel> PrepareAddProductToElevDoorTypeListModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepares the search model behind the door type product picker, sharing its type with the
        /// dismissal notice picker.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductToElevDoorTypeSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Lists the products already linked to the given door type, paged by the door type product
        /// search model.
        /// </summary>
        Task<ElevDoorTypeProductListModel> PrepareElevDoorTypeProductListModelAsync(ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType);
    }
}
