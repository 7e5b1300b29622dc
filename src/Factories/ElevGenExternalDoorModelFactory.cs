using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Orders;
using Nop.Services.Plugins;
using System.Threading.Tasks;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Services.Tax;
using Nop.Services.Vendors;
using Nop.Web.Framework.Mvc.ModelBinding;
using AutoMapper.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Seo;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using Nop.Services.Catalog;
using System.Linq;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevGenExternalDoor model factory
    /// </summary>
    public partial class ElevGenExternalDoorModelFactory : IElevGenExternalDoorModelFactory
    {
        #region Methods

/// <summary>
    /// Prepare product search model to add to the elev gen external door
    /// </summary>
    /// <param name="searchModel">Product search model to add to the elev gen external door</param>
    /// <returns>Product search model to add to the elev gen external door</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
    {
        //prepare available categories
        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

        //prepare available manufacturers
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

        //prepare available vendors
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

        //prepare available product types
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare page parameters
        searchModel.SetGridPageSize();

        // The grid page size is set last, after all the dropdown lists are filled.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elev gen external door list model
    /// </summary>
    /// <param name="searchModel">ElevGenExternalDoor search model</param>
    /// <returns>ElevGenExternalDoor list model</returns>
    public virtual async Task<ElevGenExternalDoorListModel> PrepareElevGenExternalDoorListModelAsync(ElevGenExternalDoorSearchModel searchModel)
    {
        //get elev gen external door
        var elevGenExternalDoores = await _elevService.GetAllElevGenExternalDoorAsync(page: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevGenExternalDoorListModel().PrepareToGridAsync(searchModel, elevGenExternalDoores, () =>
        {
            //fill in model values from the entity
            return elevGenExternalDoores.SelectAwait(async elevGenExternalDoor =>
            {
                // Each door row on the current page makes two extra lookups, one for the product
                // and one for the door type.
                var elevGenExternalDoorModel = elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();

                var product = await _productService.GetProductByIdAsync(elevGenExternalDoor.product_id);
                
                if (product != null)
                {
                    // When the product is missing, ProductName keeps whatever the mapping gave it.
                    elevGenExternalDoorModel.ProductName = product.Name;
                }
                
                var elevDoorType = await _elevService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.type_id);

                if (elevDoorType != null)
                {
                    elevGenExternalDoorModel.DoorType = elevDoorType.Name;
                }
                else 
                {
                    // A missing door type gets a dash placeholder so the grid cell is never empty.
                    // The edit screen leaves DoorType unset in the same case.
                    elevGenExternalDoorModel.DoorType = "-------";
                }

                return elevGenExternalDoorModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev gen external door model
    /// </summary>
    /// <param name="model">ElevGenExternalDoor model</param>
    /// <param name="elevGenExternalDoor">ElevGenExternalDoor</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevGenExternalDoor model</returns>
    public virtual async Task<ElevGenExternalDoorModel> PrepareElevGenExternalDoorModelAsync(ElevGenExternalDoorModel model, 
        elev_gen_external_door elevGenExternalDoor, bool excludeProperties = false)
    {
        // This stays null when there is no entity, so a create screen gets empty locale entries
        // and no door type list.
        Func<ElevGenExternalDoorLocalizedModel, int, Task> localizedModelConfiguration = null;

        // The door type options are only filled when an entity exists, so a new door form gets no
        // AvailableType entries from here.
        if (elevGenExternalDoor != null)
        {
            //fill in model values from the entity
            model ??= elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();

            // Name lookups run even when the caller passed in its own model, so the product and
            // door type names are refreshed on redisplay.
            var product = await _productService.GetProductByIdAsync(elevGenExternalDoor.product_id);

            if (product != null)
            {
                model.ProductName = product.Name;
            }

            var elevDoorType = await _elevService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.type_id);

            if (elevDoorType != null)
            {
                model.DoorType = elevDoorType.Name;
            }

            //prepare available door types
            await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableType);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                //fill localized models
                locale.Height = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.height, languageId, false, false);
                // The false, false arguments return only the value stored for this language, with
                // no fallback to the default text.
                locale.Width = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.width, languageId, false, false);
                locale.WarrantyPeriod = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.warranty_period, languageId, false, false);
                locale.ServicePeriod = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.service_period, languageId, false, false);
                locale.BuoyancyForElevatorsWithPs = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.buoyancy_for_elevators_with_ps, languageId, false, false);
                locale.CapacityPerson = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.capacity_person, languageId, false, false);
                locale.QuantityForElevators = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.quantity_for_elevators, languageId, false, false);
                locale.LimitDataOpening = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.limit_data_opening, languageId, false, false);
                locale.CopeningSpeed = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.copening_speed, languageId, false, false);
                locale.ClosingSpeed = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.closing_speed, languageId, false, false);
                // WorkDoorDriveSystem is the one entity property here in PascalCase. Renaming it
                // on the entity would change which localized property key is read.
                locale.WorkDoorDriveSystem = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.WorkDoorDriveSystem, languageId, false, false);
                locale.MaximumDensity = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.maximum_density, languageId, false, false);
            };
        }

        //prepare model localized properties
        model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // Locales are built for every language even when no configuration action was set.
        return model;
    }
        #endregion
    }
}
