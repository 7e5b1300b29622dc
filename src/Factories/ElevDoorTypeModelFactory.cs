using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev door type model factory implementation
    /// </summary>
    public partial class ElevDoorTypeModelFactory : IElevDoorTypeModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory baseAdminModelFactory;
        private readonly IElevDoorTypeService elevDoorTypeService;
        private readonly ILocalizationService localizationService;
        private readonly ILocalizedModelFactory localizedModelFactory;
        private readonly IProductService productService;

        #endregion

        #region Ctor

        public ElevDoorTypeModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                        IElevDoorTypeService elevDoorTypeService,
                                        ILocalizationService localizationService,
                                        ILocalizedModelFactory localizedModelFactory,
                                        IProductService productService)
        {
            this.baseAdminModelFactory = baseAdminModelFactory;
            this.elevDoorTypeService = elevDoorTypeService;
            this.localizationService = localizationService;
            this.localizedModelFactory = localizedModelFactory;
            this.productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Prepare elev door type product search model
        /// </summary>
        /// <param name="searchModel">Elev door type product search model</param>
        /// <param name="elevDoorType">Elev door type</param>
        /// <returns>Elev door type product search model</returns>
        protected virtual ElevDoorTypeProductSearchModel PrepareElevDoorTypeProductSearchModel(
            ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType)
        {
            // The door type is checked here although nothing below reads it, so callers must still
            // supply a non-null entity.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Check whether the product is in stock
        /// </summary>
        /// <param name="productId">Product id</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            // Stock counts as present only when the total quantity across warehouses is strictly
            // above zero, so a product with zero or negative stock reports false. An id that
            // matches no product is passed straight on to the stock query.
            return await productService.GetTotalStockQuantityAsync(await productService.GetProductByIdAsync(productId)) > 0;
        }

        #endregion

        #region Methods

        #region Elev door type

        /// <summary>
        /// Prepare elev door type search model
        /// </summary>
        /// <param name="searchModel">Elev door type search model</param>
        /// <returns>Elev door type search model</returns>
        public virtual Task<ElevDoorTypeSearchModel> PrepareElevDoorTypeSearchModelAsync(ElevDoorTypeSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev door type list model
        /// </summary>
        /// <param name="searchModel">Elev door type search model</param>
        /// <returns>Elev door type list model</returns>
        public virtual async Task<ElevDoorTypeListModel> PrepareElevDoorTypeListModelAsync(ElevDoorTypeSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //get elev door types
            var elevDoorTypees = await elevDoorTypeService.GetAllElevDoorTypesAsync(
                searchModel.SearchElevDoorTypeName);

            //prepare list model
            var model = new ElevDoorTypeListModel().PrepareToGrid(searchModel,
                elevDoorTypees, () =>
                    elevDoorTypees.Select(elevDoorType => PrepareElevDoorTypeModelAsync(null, elevDoorType).Result)
                );

            return model;
        }

        /// <summary>
        /// Prepare elev door type model
        /// </summary>
        /// <param name="model">Elev door type model</param>
        /// <param name="elevDoorType">Elev door type</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev door type model</returns>
        public virtual async Task<ElevDoorTypeModel> PrepareElevDoorTypeModelAsync(ElevDoorTypeModel model,
            elev_door_type elevDoorType, bool excludeProperties = false)
        {
            // This stays null when no entity is given, so the localized models for a new door type
            // are created empty rather than filled from stored names.
            Func<ElevDoorTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With a null entity the incoming model is used as is. A null model with a null entity
            // reaches model.Locales and fails unless excludeProperties is true.
            if (elevDoorType != null)
            {
                //fill in model values from the entity
                model ??= new ElevDoorTypeModel
                {
                    Id = elevDoorType.Id,
                    Name = elevDoorType.Name,
                    FullDescription = elevDoorType.FullDescription,
                    AvailableToPublicGroup = elevDoorType.AvailableToPublicGroup,
                    AvailableToCorporateGroup = elevDoorType.AvailableToCorporateGroup
                };
                // The group label is always rebuilt from the entity, even when a caller passes in
                // an existing model, so the summary never goes stale after a form post.
                model.FormattedElevAllGroup = PrepareElevDoorTypeGroup(elevDoorType.AvailableToPublicGroup, elevDoorType.AvailableToCorporateGroup);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments disable returning the default value and falling back
                    // to the unlocalized name, so a language without a translation gets an empty
                    // name.
                    locale.Name = await localizationService.GetLocalizedAsync(elevDoorType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await localizationService.GetLocalizedAsync(elevDoorType, entity => entity.FullDescription, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Maps the two buyer-group flags to a display label. Both set gives "Public/Corporate",
        /// one set gives its own name, and neither set gives an empty string, so the grid shows a
        /// blank cell.
        /// </summary>
        private string PrepareElevDoorTypeGroup(bool available2Public, bool available2Corporate)
        {
            var result = "";
            if (available2Public && available2Corporate)
            {
                result = "Public/Corporate";
            }
            else if (available2Public)
            {
                result = "Public";
            }
            else if (available2Corporate)
            {
                result = "Corporate";
            }
            return result;
        }
        #endregion

        #region Elev door type product

        /// <summary>
        /// Prepare paged elev door type product list model
        /// </summary>
        /// <param name="searchModel">Elev door type product search model</param>
        /// <param name="elevDoorType">Elev door type</param>
        /// <returns>Elev door type product list model</returns>
        public virtual async Task<ElevDoorTypeProductListModel> PrepareElevDoorTypeProductListModelAsync(
            ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType)
        {

            // Only the door type is null-checked. A null searchModel fails on its Page property
            // just below.
            ArgumentNullException.ThrowIfNull(elevDoorType);
            //get product elev door type
            var productElevDoorTypes = await elevDoorTypeService.GetProductElevDoorTypesByElevDoorTypeIdAsync(
                elevDoorType.Id, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new ElevDoorTypeProductListModel().PrepareToGridAsync(searchModel, productElevDoorTypes, () =>
            {
                return productElevDoorTypes.SelectAwait(async productElevDoorType =>
                {
                    //fill in model values from the entity
                    var productElevDoorTypeModel = new ProductElevDoorTypeModel
                    {
                        Id = productElevDoorType.Id,
                        ElevDoorTypeId = productElevDoorType.ElevDoorTypeId,
                        ProductId = productElevDoorType.ProductId,
                        DisplayOrder = productElevDoorType.DisplayOrder,
                    };

                    //fill in additional values (not existing in the entity)
                    var product = await productService.GetProductByIdAsync(productElevDoorType.ProductId);
                    // A link whose product has been deleted still produces a row, but ProductName
                    // and Published keep their defaults.
                    if (product != null)
                    {
                        productElevDoorTypeModel.ProductName = product.Name;
                        // Published here shows stock availability, not the product's publish flag.
                        // The stock helper loads the product by id again.
                        productElevDoorTypeModel.Published = await CheckProductInStoreAsync(product.Id);
                    }

                    return productElevDoorTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare product search model to add to the elev door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev door type</param>
        /// <returns>Product search model to add to the elev door type</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductToElevDoorTypeSearchModelAsync(AddProductSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare available categories
            await baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

            return searchModel;
        }

        /// <summary>
        /// Prepare paged product list model to add to the elev door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev door type</param>
        /// <returns>Product list model to add to the elev door type</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductToElevDoorTypeListModelAsync(AddProductSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //get products
            var products = await productService.SearchProductsAsync(
                showHidden: true,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
            {
                return products.SelectAwait(async product =>
                {
                    //fill in model values from the entity
                    var productModel = new ProductModel
                    {
                        Id = product.Id,
                        Name = product.Name,
                        Sku = product.Sku,
                        Price = product.Price,
                        Published = product.Published,
                        ProductTypeName = await localizationService.GetLocalizedEnumAsync(product.ProductType)
                    };

                    return productModel;
                });
            });

            return model;

        }

        #endregion

        #endregion
    }
}
