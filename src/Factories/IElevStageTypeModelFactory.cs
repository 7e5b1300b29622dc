using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stage type model factory
    /// </summary>
    public partial interface IElevStageTypeModelFactory
    {
        /// <summary>
        /// Prepare elev stage type search model
        /// </summary>
        /// <param name="searchModel">Elev stage type search model</param>
        /// <returns>Elev stage type search model</returns>
        Task<ElevStageTypeSearchModel> PrepareElevStageTypeSearchModelAsync(ElevStageTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage type list model
        /// </summary>
        /// <param name="searchModel">Elev stage type search model</param>
        /// <returns>Elev stage type list model</returns>
        Task<ElevStageTypeListModel> PrepareElevStageTypeListModelAsync(ElevStageTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage type model
        /// </summary>
        /// <param name="model">Elev stage type model</param>
        /// <param name="address">Elev stage type</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage type model</returns>
        Task<ElevStageTypeModel> PrepareElevStageTypeModelAsync(ElevStageTypeModel model, elev_stage_type address, bool excludeProperties = false);

        /// <summary>
        /// Prepare list model of products to add to an elev stage type
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product list model</returns>
        Task<AddProductListModel> PrepareAddProductToElevStageTypeListModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare search model of products to add to an elev stage type
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        Task<AddProductSearchModel> PrepareAddProductToElevStageTypeSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage type product list model
        /// </summary>
        /// <param name="searchModel">Elev stage type product search model</param>
        /// <param name="elevStageType">Elev stage type</param>
        /// <returns>Elev stage type product list model</returns>
        Task<ElevStageTypeProductListModel> PrepareElevStageTypeProductListModelAsync(ElevStageTypeProductSearchModel searchModel, elev_stage_type elevStageType);
    }
}
