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
using System.IO;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_machine_type model factory implementation
    /// </summary>
    public partial class ElevMachineTypeModelFactory : IElevMachineTypeModelFactory
    {
        /// <summary>
        /// Prepare elev_machine_type search model
        /// </summary>
        /// <param name="searchModel">ElevMachineType search model</param>
        /// <returns>ElevMachineType search model</returns>
        public virtual Task<ElevMachineTypeSearchModel> PrepareElevMachineTypeSearchModelAsync(ElevMachineTypeSearchModel searchModel)
        {
            // Search model preparation is handed to the machine type service.
            return _elevMachineTypeService.PrepareElevMachineTypeSearchModelAsync(searchModel);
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
            await _productModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
            await _productModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
            await _productModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
            // This fills the published-product search settings used by the add-product popup; the
            // three calls before it only fill drop-downs.
            await _productModelFactory.PreparePublishedProductSearchModelAsync(searchModel.ProductSearchModel);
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
            var elevMachineTypees = await _elevMachineTypeService.GetAllElevMachineTypeAsync(searchModel.Page - 1, searchModel.PageSize, false, false, searchModel.SearchLabelName);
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
                    elevMachineTypeModel.ProductUrlAndName = (await _productService.GetProductByIdAsync(elevMachineType.ProductId))?.Name;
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
                // type's label and description; nothing here persists them.
                var product = await _productService.GetProductByIdAsync(elevMachineType.ProductId);
                if(product != null)
                {
                    product.Name = elevMachineType.Label;
                    product.FullDescription = elevMachineType.Description;
                }
                //fill in model values from the entity
                model ??= new ElevMachineTypeModel()
                {
                    Label = elevMachineType.Label,
                    Description = elevMachineType.Description,
                    ProductId= elevMachineType.ProductId,
                    DisableTaxCalculation = elevMachineType.DisableTaxCalculation,
                    OddNumber= elevMachineType.OddNumber,
                    ProductUrlAndName = elevMachineType.ProductUrlAndName,
                    ProductDisplayOrder= elevMachineType.ProductDisplayOrder,
                    UploadSvgFile= elevMachineType.UploadSvgFile,
                    Width= elevMachineType.Width,
                    Height= elevMachineType.Height,
                    X_Position= elevMachineType.X_Position,
                    Y_Position= elevMachineType.Y_Position,
                    RotateX= elevMachineType.RotateX,
                    RotateY= elevMachineType.RotateY,
                    RotateZ= elevMachineType.RotateZ,
                    UploadSvgFileName = elevMachineType.UploadSvgFile != null ? Path.GetFileNameWithoutExtension(_urlRecordService.GetDownloadByIdAsync(Convert.ToInt32(elevMachineType.UploadSvgFile)).Result.Filename) : "",
                    FileId = elevMachineType.UploadSvgFile,
                    UploadSvgFileUrl = elevMachineType.UploadSvgFile != null ? GetElevMachineTypeImageUrl(Convert.ToInt32(elevMachineType.UploadSvgFile)).Result : ""
                };
                // Locales are rebuilt from storage only when properties are not excluded,
                // preserving translations the user posted.
                if (!excludeProperties)
                {
                    model.Locales = await elevMachineType.ToLocalizedModelAsync(async (locale, languageId) =>
                    {
                        // Both fallback flags are false, so each language shows only its own
                        // stored label and description.
                        locale.Label = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Label, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Description, languageId, false, false);
                    });
                }
            }

            //return model
            return model;
        }
    }
}
