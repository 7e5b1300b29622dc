/*
 * Builds the admin view models for external plate records. Search models only get a grid page
 * size; the add-product search model also gets its category, manufacturer, store, vendor and
 * product type lists filled by the base admin factory. The list model takes one page of records
 * from the plate service and maps each record to a model, adding the linked product's name. The
 * single-record model is mapped from the entity, given its product name and, unless told not to,
 * one localized entry per language.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Core;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Discounts;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Orders;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Core.Domain.Vendors;
using Nop.Web.Areas.Admin.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevGenExternalPlate model factory implementation
    /// </summary>
    public partial class ElevGenExternalPlateModelFactory : IElevGenExternalPlateModelFactory
    {
        #region Fields

        /// <summary>
        /// Fills the select lists of the add-product search model.
        /// </summary>
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        /// <summary>
        /// Source of the paged plate records shown in the grid.
        /// </summary>
        private readonly IElevGenExternalPlateService _elevGenExternalPlateService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Turns each record's ProductId into a product name, once per row or record.
        /// </summary>
        private readonly IProductService _productService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public ElevGenExternalPlateModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                                IElevGenExternalPlateService elevGenExternalPlateService,
                                                ILocalizedModelFactory localizedModelFactory,
                                                IProductService productService,
                                                ILocalizationService localizationService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevGenExternalPlateService = elevGenExternalPlateService;
            _localizedModelFactory = localizedModelFactory;
            _productService = productService;
            _localizationService = localizationService;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Prepare ElevGenExternalPlate search model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalPlate search model; that would be changed and output</param>
        /// <returns>Paging task</returns>
        public virtual Task<ElevGenExternalPlateSearchModel> PrepareElevGenExternalPlateSearchModelAsync(ElevGenExternalPlateSearchModel searchModel)
        {
            // No dropdowns to fill; only the grid page size is set.
            searchModel.SetGridPageSize();

            // Nothing is awaited, so the same search model is wrapped in a finished task.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model; that would be changed and output</param>
        /// <returns>Add product search model</returns>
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

            // The instance passed in comes back, now holding the filled lists and the grid page
            // size.
            return searchModel;
        }
        /// <summary>
        /// Prepare ElevGenExternalPlate list model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalPlate search model</param>
        /// <returns>ElevGenExternalPlate list model</returns>
        public virtual async Task<ElevGenExternalPlateListModel> PrepareElevGenExternalPlateListModelAsync(ElevGenExternalPlateSearchModel searchModel)
        {
            //get ElevGenExternalPlate
            var elevGenExternalPlatees = await _elevGenExternalPlateService.GetAllElevGenExternalPlatesAsync(searchModel.SearchTitle,
                searchModel.Page - 1, searchModel.PageSize);
            //prepare grid model
            var model = await new ElevGenExternalPlateListModel().PrepareToGridAsync(searchModel, elevGenExternalPlatees, () =>
            {
                // The grid page is one-based and is shifted down by one before the service call,
                // so page 3 with size 10 asks for index 2. Each row is mapped lazily as
                // PrepareToGridAsync enumerates it.
                return elevGenExternalPlatees.SelectAwait(async elevGenExternalPlate =>
                {
                    //fill in model values from the entity
                    var elevGenExternalPlateModel = elevGenExternalPlate.ToModel<ElevGenExternalPlateModel>();

                    // One product lookup per row, so a page of 10 records makes 10 separate
                    // lookups.
                    var product = await _productService.GetProductByIdAsync(elevGenExternalPlate.ProductId);
                    // A missing product leaves ProductName at its default rather than failing the
                    // row.
                    if (product != null)
                        elevGenExternalPlateModel.ProductName = product.Name;

                    return elevGenExternalPlateModel;
                });
            });

            // Besides the mapped rows, the grid model holds the paging totals taken from the paged
            // list.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenExternalPlate model
        /// </summary>
        /// <param name="model">ElevGenExternalPlate model</param>
        /// <param name="elevGenExternalPlate">ElevGenExternalPlate</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevGenExternalPlate model</returns>
        public virtual async Task<ElevGenExternalPlateModel> PrepareElevGenExternalPlateModelAsync(ElevGenExternalPlateModel model,
            elev_gen_external_plate elevGenExternalPlate, bool excludeProperties = false)
        {
            // With no entity the model is left as passed, so a posted model coming back for
            // redisplay keeps its own values.
            if (elevGenExternalPlate != null)
            {
                //fill in model values from the entity
                model ??= elevGenExternalPlate.ToModel<ElevGenExternalPlateModel>();

                // Unlike the list, this writes null when the product no longer exists, replacing
                // any name already on a passed-in model.
                model.ProductName = (await _productService.GetProductByIdAsync(elevGenExternalPlate.ProductId))?.Name;
            }

            //prepare model locales
            if (!excludeProperties && elevGenExternalPlate != null)
            {
                // Locales are built only for an existing record. The delegate runs once per
                // language and fills one localized model each time.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenExternalPlateLocalizedModel>(async (locale, languageId) =>
                {
                    // With both flags false, GetLocalizedAsync does not fall back to the entity's
                    // own value, and it looks up the stored translation even when only one
                    // language is published.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Description, languageId, false, false);
                    locale.Type = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Type, languageId, false, false);
                    locale.MainStop = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.MainStop, languageId, false, false);
                    locale.OtherStops = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.OtherStops, languageId, false, false);
                });
            }

            // Returns null when both the model and the entity are null. Otherwise it returns the
            // passed-in model, or a new one mapped from the entity.
            return model;
        }
        #endregion
    }
}
