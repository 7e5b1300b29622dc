using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Models.Extensions;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev manufacture of model factory implementation
    /// </summary>
    public partial class ElevManufactureOfModelFactory : IElevManufactureOfModelFactory
    {


        #region Methods

        /// <summary>
        /// Sets the grid page size on the search model and returns it synchronously, wrapped in a
        /// completed task.
        /// </summary>
        public virtual Task<ElevManufactureOfSearchModel> PrepareElevManufactureOfSearchModelAsync(ElevManufactureOfSearchModel searchModel)
        {
            // A null search model is rejected before any page settings are written.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev manufacture of list model
        /// </summary>
        /// <param name="searchModel">Elev manufacture of search model</param>
        /// <returns>Elev manufacture of list model</returns>
        public virtual async Task<ElevManufactureOfListModel> PrepareElevManufactureOfListModelAsync(ElevManufactureOfSearchModel searchModel)
        {
            // The 1-based grid page is turned into the service's 0-based page index below.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter comments
            var showHidden = false;

            //get elev manufacture ofes
            var elevManufactureOfes = await _elevManufactureOfService.GetAllElevManufactureOfsAsync(
                showHidden: showHidden,
                pageIndex: searchModel.Page - 1,
                  pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevManufactureOfListModel().PrepareToGrid(searchModel, elevManufactureOfes, () =>
            {
                //fill in model values from the entity
                return elevManufactureOfes.Select(elevManufactureOf => new ElevManufactureOfModel
                {
                    Id = elevManufactureOf.id,
                    Name = elevManufactureOf.name
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev manufacture of model
        /// </summary>
        /// <param name="model">Elev manufacture of model</param>
        /// <param name="elevManufactureOf">Elev manufacture of</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev manufacture of model</returns>
        public virtual async Task<ElevManufactureOfModel> PrepareElevManufactureOfModelAsync(ElevManufactureOfModel model,
            elev_manufacture_of elevManufactureOf, bool excludeProperties = false)
        {
            // When excludeProperties is true, the Name already on the model is kept, for example a
            // value posted back with a failed form.
            if (!excludeProperties)
            {
                model.Name = elevManufactureOf.name;
            }


            // The callback runs once per language. With false, false, only stored translations are
            // returned, with no default-language fallback, so a language without a translation
            // gets an empty Name and Sum.
            model.LocalizedNames = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
            {
                locale.Name = await _localizationService.GetLocalizedAsync(elevManufactureOf, entity => entity.name, languageId, false, false);
                // Sum in each locale holds name_add, not an amount.
                locale.Sum = await _localizationService.GetLocalizedAsync(elevManufactureOf, entity => entity.name_add, languageId, false, false);

            });

            return model;
        }

        #endregion
    }
}
