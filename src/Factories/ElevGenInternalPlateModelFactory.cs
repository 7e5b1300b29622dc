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

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_gen_internal_plate model factory implementation
    /// </summary>
    public partial class ElevGenInternalPlateModelFactory : IElevGenInternalPlateModelFactory
    {
        /// <summary>
        /// Prepare elev_gen_internal_plate search model
        /// </summary>
        /// <param name="searchModel">Elev General Internal Plate search model</param>
        /// <returns>Elev General Internal Plate search model</returns>
        public virtual Task<ElevGenInternalPlateSearchModel> PrepareElevGenInternalPlateSearchModelAsync(ElevGenInternalPlateSearchModel searchModel)
        {
            // Search model preparation is handed to the plate service, so this factory adds
            // nothing of its own here.
            return _elevGenInternalPlatePlateService.PrepareElevGenInternalPlateSearchModelAsync(searchModel);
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
            await _productModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
            await _productModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
            await _productModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
            // The published-product search model is filled last; the other three only populate the
            // category, manufacturer and vendor drop-downs.
            await _productModelFactory.PreparePublishedProductSearchModelAsync(searchModel.ProductSearchModel);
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
            // 1 requests index 0. The list is also restricted to the selected store and the label
            // filter.
            var elevGenInternalPlatees = await _elevGenInternalPlatePlateService.GetAllElevGenInternalPlateByStoreIdAsync(searchModel.Page - 1, searchModel.PageSize, false, false, searchModel.SearchLabelName, searchModel.SelectedStoreId);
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
                    elevGenInternalPlateModel.ProductUrlAndName = (await _productService.GetProductByIdAsync(elevGenInternalPlate.ProductId))?.Name;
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
                if(product != null)
                {
                    // The product's name and full description take the plate's label and
                    // description on the loaded instance; this method does not save the product.
                    product.Name = elevGenInternalPlate.Label;
                    product.FullDescription = elevGenInternalPlate.Description;
                }
                //fill in model values from the entity
                model ??= new ElevGenInternalPlateModel()
                {
                    Label = elevGenInternalPlate.Label,
                    Description = elevGenInternalPlate.Description,
                    ProductId= elevGenInternalPlate.ProductId,
                    DisableTaxCalculation = elevGenInternalPlate.DisableTaxCalculation,
                    OddNumber= elevGenInternalPlate.OddNumber,
                    ProductUrlAndName = elevGenInternalPlate.ProductUrlAndName,
                    ProductDisplayOrder= elevGenInternalPlate.ProductDisplayOrder,
                    UploadSvgFile= elevGenInternalPlate.UploadSvgFile,
                    Width= elevGenInternalPlate.Width,
                    Height= elevGenInternalPlate.Height,
                    X_Position= elevGenInternalPlate.X_Position,
                    Y_Position= elevGenInternalPlate.Y_Position,
                    RotateX= elevGenInternalPlate.RotateX,
                    RotateY= elevGenInternalPlate.RotateY,
                    RotateZ= elevGenInternalPlate.RotateZ
                };
                // Locales are filled only when entity properties are not excluded, so a model
                // reposted after a failed save keeps the posted translations.
                if (!excludeProperties)
                {
                    model.Locales = await elevGenInternalPlate.ToLocalizedModelAsync(async (locale, languageId) =>
                    {
                        // Passing false for both fallback flags returns only the value stored for
                        // that language, so untranslated languages stay empty instead of repeating
                        // the default text.
                        locale.Label = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Label, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Description, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }
    }
}
