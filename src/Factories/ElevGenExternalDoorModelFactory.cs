using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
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
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevGenExternalDoor model factory
    /// </summary>
    public partial class ElevGenExternalDoorModelFactory : IElevGenExternalDoorModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevGenExternalDoorService _elevGenExternalDoorService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevGenExternalDoorModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                               IElevAdminModelFactory elevAdminModelFactory,
                                               IElevDoorTypeService elevDoorTypeService,
                                               IElevGenExternalDoorService elevGenExternalDoorService,
                                               ILocalizationService localizationService,
                                               ILocalizedModelFactory localizedModelFactory,
                                               IProductService productService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevDoorTypeService = elevDoorTypeService;
            _elevGenExternalDoorService = elevGenExternalDoorService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _productService = productService;
        }

        #endregion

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
        var elevGenExternalDoores = await _elevGenExternalDoorService.GetAllElevGenExternalDoorsAsync(searchText: searchModel.SearchTitle, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevGenExternalDoorListModel().PrepareToGridAsync(searchModel, elevGenExternalDoores, () =>
        {
            //fill in model values from the entity
            return elevGenExternalDoores.SelectAwait(async elevGenExternalDoor =>
            {
                // Each door row on the current page makes two extra lookups, one for the product
                // and one for the door type.
                var elevGenExternalDoorModel = elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();

                var product = await _productService.GetProductByIdAsync(elevGenExternalDoor.ProductId);
                
                if (product != null)
                {
                    // When the product is missing, ProductName keeps whatever the mapping gave it.
                    elevGenExternalDoorModel.ProductName = product.Name;
                }
                
                var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.ElevDoorTypeId);

                if (elevDoorType != null)
                {
                    elevGenExternalDoorModel.ElevDoorTypeName = elevDoorType.Name;
                }
                else 
                {
                    // A missing door type gets a dash placeholder so the grid cell is never empty.
                    // The edit screen leaves DoorType unset in the same case.
                    elevGenExternalDoorModel.ElevDoorTypeName = "-------";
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
        // This stays null when there is no entity, so a create screen gets empty locale entries.
        Func<ElevGenExternalDoorLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevGenExternalDoor != null)
        {
            //fill in model values from the entity
            model ??= elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();

            // Name lookups run even when the caller passed in its own model, so the product and
            // door type names are refreshed on redisplay.
            var product = await _productService.GetProductByIdAsync(elevGenExternalDoor.ProductId);

            if (product != null)
            {
                model.ProductName = product.Name;
            }

            var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.ElevDoorTypeId);

            if (elevDoorType != null)
            {
                model.ElevDoorTypeName = elevDoorType.Name;
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                //fill localized models
                locale.Name = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.Name, languageId, false, false);
                // The false, false arguments return only the value stored for this language, with
                // no fallback to the default text.
                locale.Description = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.Description, languageId, false, false);
                locale.BuildOf = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.BuildOf, languageId, false, false);
            };
        }

        //prepare available door types
        await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableElevDoorTypes);

        //prepare model localized properties
        model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // Locales are built for every language even when no configuration action was set.
        return model;
    }

    /// <summary>
    /// Prepare elev gen external door search model
    /// </summary>
    /// <param name="searchModel">ElevGenExternalDoor search model</param>
    /// <returns>ElevGenExternalDoor search model</returns>
    public virtual Task<ElevGenExternalDoorSearchModel> PrepareElevGenExternalDoorSearchModelAsync(ElevGenExternalDoorSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare page parameters
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }
        #endregion
    }
}
