using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;


namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for building the admin screens of finishings: the search form, the paged grid data
/// behind it, and the create or edit form. Its methods only return models for views, and the shown
/// signatures write no entities back.
/// </summary>
public interface IElevFinishingModelFactory
{
    /// <summary>
    /// Prepare Elev Finishing search model
    /// </summary>
    /// <param name="searchModel">ElevFinishing search model</param>
    /// <returns>ElevFinishing search model</returns>
    Task<ElevFinishingSearchModel> PrepareElevFinishingSearchModelAsync(ElevFinishingSearchModel searchModel);

    /// <param name="searchModel">ElevFinishing search model</param>
    /// <returns>ElevFinishing list model</returns>
    Task<ElevFinishingListModel> PrepareElevFinishingListModelAsync(ElevFinishingSearchModel searchModel);

    /// <summary>
    /// Prepare Elev Finishing model
    /// </summary>
    /// <param name="model">ElevFinishing model</param>
    /// <param name="address">ElevFinishing</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevFinishing model</returns>
    Task<ElevFinishingModel> PrepareElevFinishingModelAsync(ElevFinishingModel model, elev_finishing address, bool excludeProperties = false);
}
