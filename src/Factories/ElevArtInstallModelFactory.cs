using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Web.Framework.Models.Extensions;
using System.Linq;
using Nop.Services.Configuration;
using System;
using Nop.Core.Domain.Common;
using Nop.Services.Helpers;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Nop.Services.Directory;
using Nop.Services.Catalog;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtInstallModelFactory : IElevArtInstallModelFactory
    {
        #region Methods


        public virtual async Task<ElevArtInstallSearchModel> PrepareElevArtInstallSearchModelAsync(ElevArtInstallSearchModel searchModel)
        {
           
            //prepare available persons
            var availablesVals = (Provider[])Provider.GetValues(typeof(Provider));



            foreach (var item in availablesVals)
            {
                // One option per enum value, with the numeric value as the option value.
                searchModel.AvailableProvider.Add(new SelectListItem
                {
                    Text =  item.ToNameString(),
                    Value = ((int)item).ToString()
                });
            }

       

            // The "All" entry is inserted first with no Value, so selecting it posts an empty
            // provider filter.
            searchModel.AvailableProvider.Insert(0, new SelectListItem
            {
                Text = await _localizationService.GetResourceAsync("Admin.Common.All"),
            });

          


            return searchModel;
        }

        /// <summary>
        /// Prepare paged ElevArtInstall list model
        /// </summary>
        /// <param name="searchModel">ElevArtInstall search model</param>
        /// <returns>ElevArtInstall list model</returns>
        public virtual async Task<ElevArtInstallListModel> PrepareElevArtInstallListModelAsync(ElevArtInstallSearchModel searchModel)
        {
            //get parameters to filter ElevArtInstalles
            var createDateFromValue = !searchModel.CreateDateFrom.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreateDateFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            var createDateToValue = !searchModel.CreateDateTo.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreateDateTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            //get ElevArtInstalles
            var elevArtInstalles = await _elevArtInstallService.GetAllElevArtInstallAsync(
                providerItem:  searchModel.ProviderItemId,
                provider: searchModel.Provider,
                createDateFrom: createDateFromValue,
                createDateTo: createDateToValue,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevArtInstallListModel().PrepareToGridAsync(searchModel, elevArtInstalles, () =>
            {
                //fill in model values from the entity
                return elevArtInstalles.SelectAwait(async elevArtInstall =>
                {

                    // Stored dates are converted back to the user's zone for display. "D" is the
                    // culture's long date; the time is in 24-hour format.
                    var fullDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevArtInstall.CreateDate);
                    var date = fullDate.ToString("D");
                    var time = fullDate.ToString("HH:mm:ss");


                    return new ElevArtInstallModel()
                    {
                        Id = elevArtInstall.Id,
                        ProviderItm = elevArtInstall.ProviderItm,
                        Provider = elevArtInstall.Provider,
                        Title = elevArtInstall.Title,
                        Name = elevArtInstall.Name,
                        NameCourse = elevArtInstall.NameCourse,
                        Quantity = elevArtInstall.Quantity,
                        CostPrice = elevArtInstall.CostPrice,
                        Summa = elevArtInstall.CostPrice * elevArtInstall.Quantity,
                        OrderItmID = elevArtInstall.OrderItmID,
                        PictureFileName = elevArtInstall.PictureFileName,
                        CollectionId = elevArtInstall.CollectionId,
                        Sku = elevArtInstall.Sku,
                        ProductName = elevArtInstall.ProductName,
                        CreationOrderDate = date,
                        CreationOrderTime = time
               

                    };
                });
            });

            return model;
        }

    
        /// <summary>
        /// Prepare ElevArtInstall model
        /// </summary>
        /// <param name="model">ElevArtInstall model</param>
        /// <param name="elevArtInstall">ElevArtInstall</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtInstall model</returns>
        public virtual async Task<ElevArtInstallModel> PrepareElevArtInstallModelAsync(ElevArtInstallModel model, elev_art_install elevArtInstall, bool excludeProperties = false)
        {
            Func<ElevArtInstallLocalizedModel, int, Task> localizedModelConfiguration = null;

            // A null entity leaves the configuration null, but locales are still prepared unless
            // excluded; a null model then throws.
            if (elevArtInstall != null)
            {
                //fill in model values from the entity
                model ??= new ElevArtInstallModel
                {
                    Id = elevArtInstall.Id,
                    ProviderItm = elevArtInstall.ProviderItm,
                    Provider = elevArtInstall.Provider,
                    Title = elevArtInstall.Title,
                    Name = elevArtInstall.Name,
                    NameCourse = elevArtInstall.NameCourse,
                    Quantity = elevArtInstall.Quantity,
                    CostPrice = elevArtInstall.CostPrice,
                    Summa = elevArtInstall.CostPrice * elevArtInstall.Quantity,
                    OrderItmID = elevArtInstall.OrderItmID,
                    PictureFileName = elevArtInstall.PictureFileName,
                    CollectionId = elevArtInstall.CollectionId,
                    Sku = elevArtInstall.Sku,
                    ProductName = elevArtInstall.ProductName
                };

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtInstall, entity => entity.Name, languageId, false, false);
                };
           }

            //set localized models
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }
        #endregion
    }
}
