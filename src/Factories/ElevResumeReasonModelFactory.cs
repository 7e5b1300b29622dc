using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Helpers;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev resume reason model factory implementation
/// </summary>
public partial class ElevResumeReasonModelFactory : IElevResumeReasonModelFactory
{
    #region Methods

    /// <summary>
    /// Prepare elev resume reason search model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the Elev resume reason search model
    /// </returns>
    public virtual Task<ElevResumeReasonSearchModel> PrepareElevResumeReasonSearchModelAsync(ElevResumeReasonSearchModel searchModel)
    {
        // Unlike the receipt report factory, a null search model is not checked and fails with a
        // null reference.
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elev resume reason list model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev resume reason list model
    /// </returns>
    public virtual async Task<ElevResumeReasonListModel> PrepareElevResumeReasonListModelAsync(ElevResumeReasonSearchModel searchModel)
    {
        //get elev resume reasons
        var elevResumeReasones = await _elevResumeReasonService.GetAllAsync();
        // The total is taken before paging, since the paged list holds only one page of rows.
        var totalRecords = elevResumeReasones.Count;

        // The page index is zero-based, so grid page 1 becomes index 0; with 25 rows and a size of
        // 10, page 3 holds rows 21 to 25.
        elevResumeReasones = new PagedList<elev_resume_reason>(elevResumeReasones, searchModel.Page - 1, searchModel.PageSize);

        //prepare list model
        var model = new ElevResumeReasonListModel().PrepareToGrid(searchModel, elevResumeReasones, () =>
        {
            return elevResumeReasones.Select(elevResumeReason =>
            {
                //fill in model values from the entity
                var elevResumeReasonModel = new ElevResumeReasonModel
                {
                    Id = elevResumeReason.Id,
                    Name = elevResumeReason.Name,
                    CreateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevResumeReason.CreateTime, DateTimeKind.Utc).Result,
                    UpdateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevResumeReason.UpdateTime, DateTimeKind.Utc).Result,
                    UserId = elevResumeReason.UserId
                };

                return elevResumeReasonModel;
            });
        });

        // Reset after the grid step so the grid reports the count of all reasons, not just the
        // current page.
        model.RecordsTotal = totalRecords;

        return model;
    }

    /// <summary>
    /// Prepare elev resume reason model
    /// </summary>
    /// <param name="model">ElevResumeReason model</param>
    /// <param name="elevResumeReason">ElevResumeReason</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevResumeReason model
    /// </returns>
    public virtual async Task<ElevResumeReasonModel> PrepareElevResumeReasonModelAsync(ElevResumeReasonModel model,
        elev_resume_reason elevResumeReason, bool excludeProperties = false)
    {
        // Remains null when no reason is given; the localized step is then skipped.
        Func<ElevResumeReasonLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevResumeReason != null)
        {
            //fill in model values from the entity
            model = model ?? new ElevResumeReasonModel
            {
                Id = elevResumeReason.Id,
                Name = elevResumeReason.Name,
                CreateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevResumeReason.CreateTime, DateTimeKind.Utc).Result,
                UpdateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevResumeReason.UpdateTime, DateTimeKind.Utc).Result,
                UserId = elevResumeReason.UserId
            };

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.Name = await _localizationService.GetLocalizedAsync(elevResumeReason, entity => entity.Name, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties && elevResumeReason != null)
            model.Locales = await _elevAdminModelFactory.PrepareElevResumeReasonLocalizedModelsAsync(localizedModelConfiguration);

        // When no reason is given the incoming model is returned unchanged, possibly null.
        return model;
    }

    #endregion
}
