using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Catalog;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Core.Domain.Catalog;
using System.Linq;
using Nop.Services.Helpers;
using System;
using System.IO;
using Nop.Web.Areas.Admin.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_machine_type model factory implementation
    /// </summary>
    public partial class ElevMachineTypeModelFactory : IElevMachineTypeModelFactory
    {
        #region Fields

        private readonly IElevMachineTypeService _elevMachineTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevMachineTypeModelFactory(IElevMachineTypeService elevMachineTypeService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory,
                                           IBaseAdminModelFactory baseAdminModelFactory,
                                           IProductService productService)
        {
            _elevMachineTypeService = elevMachineTypeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _baseAdminModelFactory = baseAdminModelFactory;
            _productService = productService;
        }

        #endregion

        /// <summary>
        /// Prepare elev_machine_type search model
        /// </summary>
        /// <param name="searchModel">ElevMachineType search model</param>
        /// <returns>ElevMachineType search model</returns>
        public virtual Task<ElevMachineTypeSearchModel> PrepareElevMachineTypeSearchModelAsync(ElevMachineTypeSearchModel searchModel)
        {
            // Nothing to fill in for this search screen; the model goes back unchanged.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            // Null is rejected before the four product-factory calls fill the model's collections.
            ArgumentNullException.ThrowIfNull(searchModel);
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
            return searchModel;
        }
        /// <summary>
        /// Prepare paged elev_machine_type list model
        /// </summary>
        /// <param name="searchModel">ElevMachineType search model</param>
        /// <returns>ElevMachineType list model</returns>
        public virtual async Task<ElevMachineTypeListModel> PrepareElevMachineTypeListModelAsync(ElevMachineTypeSearchModel searchModel)
        {
            // The search model provides the paging and label filter, so it must not be null.
            ArgumentNullException.ThrowIfNull(searchModel);

            // Page - 1 turns the one-based grid page into the service's zero-based index. Unlike
            // internal plates, there is no store filter.
            var elevMachineTypees = await _elevMachineTypeService.GetAllElevMachineTypesAsync(searchModel.SearchTitle, searchModel.Page - 1, searchModel.PageSize);
            //prepare list model
            var model = await new ElevMachineTypeListModel().PrepareToGridAsync(searchModel, elevMachineTypees, () =>
            {
                // Every row awaits a product lookup, which requires the async grid helper with
                // SelectAwait.
                return elevMachineTypees.SelectAwait(async elevMachineType =>
                {
                    //fill in model values from the entity
                    var elevMachineTypeModel = elevMachineType.ToModel<ElevMachineTypeModel>();
                    // A missing product yields a null display name instead of an exception.
                    elevMachineTypeModel.ProductName = (await _productService.GetProductByIdAsync(elevMachineType.ProductId))?.Name;
                    return elevMachineTypeModel;
                });
            });
            return model;
        }

        /// <summary>
        /// Prepare elev_machine_type model
        /// </summary>
        /// <param name="model">ElevMachineType model</param>
        /// <param name="elevMachineType">ElevMachineType</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevMachineType model</returns>
        public virtual async Task<ElevMachineTypeModel> PrepareElevMachineTypeModelAsync(ElevMachineTypeModel model,
            elev_machine_type elevMachineType, bool excludeProperties = false)
        {
            // A null entity leaves the passed model unchanged, possibly null.
            if (elevMachineType != null)
            {
                // The loaded product's name and description are overwritten in memory with the
                // type's name and description; nothing here persists them.
                var product = await _productService.GetProductByIdAsync(elevMachineType.ProductId);
                if(product != null)
                {
                    product.Name = elevMachineType.Name;
                    product.FullDescription = elevMachineType.Description;
                }
                //fill in model values from the entity
                model ??= new ElevMachineTypeModel()
                {
                    Id = elevMachineType.Id,
                    Name = elevMachineType.Name,
                    Description = elevMachineType.Description,
                    ProductId= elevMachineType.ProductId,
                };
                // Locales are rebuilt from storage only when properties are not excluded,
                // preserving translations the user posted.
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMachineTypeLocalizedModel>(async (locale, languageId) =>
                    {
                        // Both fallback flags are false, so each language shows only its own
                        // stored name and description.
                        locale.Name = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Name, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Description, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }
    }
}
