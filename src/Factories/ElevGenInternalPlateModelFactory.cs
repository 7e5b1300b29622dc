using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Catalog;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Core.Domain.Catalog;
using System.Linq;
using Nop.Services.Helpers;
using System;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_gen_internal_plate model factory implementation
    /// </summary>
    public partial class ElevGenInternalPlateModelFactory : IElevGenInternalPlateModelFactory
    {
        #region Fields

        private readonly IElevGenInternalPlateService _elevGenInternalPlatePlateService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public ElevGenInternalPlateModelFactory(IElevGenInternalPlateService elevGenInternalPlatePlateService,
                                                ILocalizedModelFactory localizedModelFactory,
                                                IBaseAdminModelFactory baseAdminModelFactory,
                                                IProductService productService,
                                                ILocalizationService localizationService)
        {
            _elevGenInternalPlatePlateService = elevGenInternalPlatePlateService;
            _localizedModelFactory = localizedModelFactory;
            _baseAdminModelFactory = baseAdminModelFactory;
            _productService = productService;
            _localizationService = localizationService;
        }

        #endregion

        /// <summary>
        /// Prepare elev_gen_internal_plate search model
        /// </summary>
        /// <param name="searchModel">Elev General Internal Plate search model</param>
        /// <returns>Elev General Internal Plate search model</returns>
        public virtual Task<ElevGenInternalPlateSearchModel> PrepareElevGenInternalPlateSearchModelAsync(ElevGenInternalPlateSearchModel searchModel)
        {
            // Only the grid page size is set; the search model has no dropdowns.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            // All four lookups below fill collections on the passed model, so a null model must
            // fail before any of them run.
            ArgumentNullException.ThrowIfNull(searchModel);
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
            // The grid page size is set last; the other three only populate the
            // category, manufacturer and vendor drop-downs.
            searchModel.SetGridPageSize();
            return searchModel;
        }
        /// <summary>
        /// Prepare paged elev_gen_internal_plate list model
        /// </summary>
        /// <param name="searchModel">Elev General Internal Plate search model</param>
        /// <returns>Elev General Internal Plate list model</returns>
        public virtual async Task<ElevGenInternalPlateListModel> PrepareElevGenInternalPlateListModelAsync(ElevGenInternalPlateSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            // The grid page is one-based while the service takes a zero-based page index, so page
            // 1 requests index 0. The list is also restricted to the title filter.
            var elevGenInternalPlatees = await _elevGenInternalPlatePlateService.GetAllElevGenInternalPlatesAsync(searchModel.SearchTitle, searchModel.Page - 1, searchModel.PageSize);
            //prepare list model
            var model = await new ElevGenInternalPlateListModel().PrepareToGridAsync(searchModel, elevGenInternalPlatees, () =>
            {
                // Each row needs an awaited product lookup, so the async grid helper and
                // SelectAwait are used instead of a plain Select.
                return elevGenInternalPlatees.SelectAwait(async elevGenInternalPlate =>
                {
                    //fill in model values from the entity
                    var elevGenInternalPlateModel = elevGenInternalPlate.ToModel<ElevGenInternalPlateModel>();
                    // A row whose product id matches no product shows a null product name rather
                    // than failing the whole page.
                    elevGenInternalPlateModel.ProductName = (await _productService.GetProductByIdAsync(elevGenInternalPlate.ProductId))?.Name;
                    return elevGenInternalPlateModel;
                });
            });
            return model;
        }

        /// <summary>
        /// Prepare elev_gen_internal_plate model
        /// </summary>
        /// <param name="model">Elev General Internal Plate model</param>
        /// <param name="elevGenInternalPlate">Elev General Internal Plate</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev General Internal Plate model</returns>
        public virtual async Task<ElevGenInternalPlateModel> PrepareElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model,
            elev_gen_internal_plate elevGenInternalPlate, bool excludeProperties = false)
        {
            // With no entity the passed model is returned untouched, which may be null.
            if (elevGenInternalPlate != null)
            {
                var product = await _productService.GetProductByIdAsync(elevGenInternalPlate.ProductId);
                //fill in model values from the entity
                model ??= new ElevGenInternalPlateModel()
                {
                    Id = elevGenInternalPlate.Id,
                    Name = elevGenInternalPlate.Name,
                    Description = elevGenInternalPlate.Description,
                    ProductId= elevGenInternalPlate.ProductId,
                    ProductName = product?.Name
                };
                // Locales are filled only when entity properties are not excluded, so a model
                // reposted after a failed save keeps the posted translations.
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenInternalPlateLocalizedModel>(async (locale, languageId) =>
                    {
                        // Passing false for both fallback flags returns only the value stored for
                        // that language, so untranslated languages stay empty instead of repeating
                        // the default text.
                        locale.Name = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Name, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Description, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }

        /// <summary>
        /// Insert an elev_gen_internal_plate made from its model
        /// </summary>
        /// <param name="model">Elev General Internal Plate model</param>
        /// <returns>The inserted Elev General Internal Plate</returns>
        public virtual async Task<elev_gen_internal_plate> InsertElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model)
        {
            ArgumentNullException.ThrowIfNull(model);

            var elevGenInternalPlate = model.ToEntity<elev_gen_internal_plate>();
            await _elevGenInternalPlatePlateService.InsertElevGenInternalPlateAsync(elevGenInternalPlate);

            return elevGenInternalPlate;
        }

        /// <summary>
        /// Update an elev_gen_internal_plate from its posted model
        /// </summary>
        /// <param name="elevGenInternalPlate">Elev General Internal Plate</param>
        /// <param name="model">Elev General Internal Plate model</param>
        /// <returns>The updated Elev General Internal Plate</returns>
        public virtual async Task<elev_gen_internal_plate> UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate, ElevGenInternalPlateModel model)
        {
            ArgumentNullException.ThrowIfNull(elevGenInternalPlate);
            ArgumentNullException.ThrowIfNull(model);

            elevGenInternalPlate = model.ToEntity(elevGenInternalPlate);
            await _elevGenInternalPlatePlateService.UpdateElevGenInternalPlateAsync(elevGenInternalPlate);

            return elevGenInternalPlate;
        }

        /// <summary>
        /// Set the product picked in the lookup popup as the product of an elev_gen_internal_plate
        /// </summary>
        /// <param name="elevGenInternalPlateId">Elev General Internal Plate identifier</param>
        /// <param name="products">Picked products; a plate holds one, so the first is used</param>
        /// <returns>The plate, or null when no plate has the identifier or nothing was picked</returns>
        public virtual async Task<elev_gen_internal_plate> AddProductToElevGenInternalPlateListAsync(int elevGenInternalPlateId, IList<Product> products)
        {
            var elevGenInternalPlate = await _elevGenInternalPlatePlateService.GetElevGenInternalPlateByIdAsync(elevGenInternalPlateId);
            if (elevGenInternalPlate == null || products?.Any() != true)
                return null;

            elevGenInternalPlate.ProductId = products.First().Id;
            await _elevGenInternalPlatePlateService.UpdateElevGenInternalPlateAsync(elevGenInternalPlate);

            return elevGenInternalPlate;
        }
    }
}
