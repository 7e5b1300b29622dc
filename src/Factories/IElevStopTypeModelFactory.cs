using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stop type model factory
    /// </summary>
    public partial interface IElevStopTypeModelFactory
    {
        /// <summary>
        /// Prepare elev stop type search model
        /// </summary>
        /// <param name="searchModel">Elev stop type search model</param>
        /// <returns>Elev stop type search model</returns>
        Task<ElevStopTypeSearchModel> PrepareElevStopTypeSearchModelAsync(ElevStopTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stop type list model
        /// </summary>
        /// <param name="searchModel">Elev stop type search model</param>
        /// <returns>Elev stop type list model</returns>
        Task<ElevStopTypeListModel> PrepareElevStopTypeListModelAsync(ElevStopTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stop type model
        /// </summary>
        /// <param name="model">Elev stop type model</param>
        /// <param name="address">Elev stop type</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stop type model</returns>
        Task<ElevStopTypeModel> PrepareElevStopTypeModelAsync(ElevStopTypeModel model, elev_stop_type address, bool excludeProperties = false);

        /// <summary>
        /// Prepare list model of products to add to an elev stop type
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product list model</returns>
        Task<AddProductListModel> PrepareAddProductToElevStopTypeListModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare search model of products to add to an elev stop type
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        Task<AddProductSearchModel> PrepareAddProductToElevStopTypeSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare elev stop type product list model
        /// </summary>
        /// <param name="searchModel">Elev stop type product search model</param>
        /// <param name="elevStopType">Elev stop type</param>
        /// <returns>Elev stop type product list model</returns>
        Task<ElevStopTypeProductListModel> PrepareElevStopTypeProductListModelAsync(ElevStopTypeProductSearchModel searchModel, elev_stop_type elevStopType);
    }
}
