using System;
using System.Collections.Generic;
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
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevGenGuidsAndHook model factory implementation
    /// </summary>
    public partial class ElevGenGuidsAndHookModelFactory : IElevGenGuidsAndHookModelFactory
    {
        #region Methods

        /// <summary>
        /// Prepare ElevGenGuidsAndHookProduct search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        /// <returns>ElevGenGuidsAndHookProduct search model</returns>
        protected virtual ElevGenGuidsAndHookProductSearchModel PrepareElevGenGuidsAndHookProductSearchModel(ElevGenGuidsAndHookProductSearchModel searchModel, elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Both checks run before anything is written, so a bad call leaves the search model
            // untouched.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevGenGuidsAndHook == null)
                throw new ArgumentNullException(nameof(elevGenGuidsAndHook));

            //prepare model
            searchModel.ElevGenGuidsAndHookId = elevGenGuidsAndHook.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The nested grid is bound to this record through ElevGenGuidsAndHookId. Product rows
            // are later fetched by that id.
            return searchModel;
        }

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookSearchModel> PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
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

            // The lists are filled in the order given, each appended into the collection the model
            // already holds. Calling this twice on one model would list every entry twice.
            return searchModel;
        }

        /// <summary>
        /// Prepare AddProductToElevGenGuidsAndHook list model
        /// </summary>
        /// <param name="searchModel">AddProductToElevGenGuidsAndHook search model</param>
        /// <returns>AddProductToElevGenGuidsAndHook list model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookListModel> PrepareAddProductToElevGenGuidsAndHookListModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            //get products
            var products = await _productService.GetAllProductsAsync(showHidden: true, categoryIds: new List<int> { searchModel.elevmethodFilter == 52 ? _pluginSetting.ElevGenGuides : _pluginSetting.ElevGenHook }, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductToElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, products, () =>
            {
                // Only one page of products is held here, and it is limited to a single category
                // taken from plugin settings. An elevmethodFilter of 52 selects the ElevGenGuides
                // category; any other value, including unset, selects ElevGenHook. Hidden products
                // are included.
                return products.Select(product =>
                {
                    //fill in model values from the entity
                    var productModel = product.ToModel<ProductModel>();

                    // Rows use the stock admin ProductModel, so the grid columns follow that
                    // model's fields.
                    return productModel;
                });
            });

            // The paging totals come from the product query, not from the mapped rows.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHook search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook search model</returns>
        public virtual Task<ElevGenGuidsAndHookSearchModel> PrepareElevGenGuidsAndHookSearchModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            // Returns the model unchanged, with no page size set. Unlike the protected product
            // search helper, nothing is prepared here.
            return Task.FromResult(searchModel);
        }
        /// <summary>
        /// Prepare ElevGenGuidsAndHook list model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook list model</returns>
        public virtual async Task<ElevGenGuidsAndHookListModel> PrepareElevGenGuidsAndHookListModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            //get parameters to filter ElevGenGuidsAndHook
            var createdOnFromValue = searchModel.CreatedOnFrom == null ? null
                : (System.DateTime?)searchModel.CreatedOnFrom.Value.ToUniversalTime();
            // The extra day makes the chosen end date inclusive. For example, an end date of 5
            // June becomes a bound of 6 June 00:00, after conversion to UTC. The EditOn bounds are
            // passed through unconverted.
            var createdOnToValue = searchModel.CreatedOnTo == null ? null
                : (System.DateTime?)searchModel.CreatedOnTo.Value.ToUniversalTime().AddDays(1);

            //get ElevGenGuidsAndHook
            var elevGenGuidsAndHooks = await _elevGenGuidsAndHookService.GetAllElevGenGuidsAndHooksPagedAsync(createdOnFromValue, createdOnToValue,
                searchModel.EditOnFrom, searchModel.EditOnTo,
                searchModel.Page - 1, searchModel.PageSize);

            //prepare grid model
            var model = new ElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, elevGenGuidsAndHooks, () =>
            {
                // Rows are mapped from the entity only. No product name is looked up here, unlike
                // the external plate list.
                return elevGenGuidsAndHooks.Select(elevGenGuidsAndHook =>
                {
                    //fill in model values from the entity
                    var elevGenGuidsAndHookModel = elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();

                    // Each row holds just what the AutoMapper profile copies, so a new entity
                    // column shows only once it is mapped.
                    return elevGenGuidsAndHookModel;
                });
            });

            // The page and the totals come from the same paged query, so the count and the rows
            // agree.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHook model
        /// </summary>
        /// <param name="model">ElevGenGuidsAndHook model</param>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevGenGuidsAndHook model</returns>
        public virtual async Task<ElevGenGuidsAndHookModel> PrepareElevGenGuidsAndHookModelAsync(ElevGenGuidsAndHookModel model,
            elev_gen_guids_and_hook elevGenGuidsAndHook, bool excludeProperties = false)
        {
            // A null entity means a create form. The passed model is kept and no nested product
            // search is prepared, since there is no id to bind it to.
            if (elevGenGuidsAndHook != null)
            {
                //fill in model values from the entity
                model ??= elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();

                //prepare nested search model
                PrepareElevGenGuidsAndHookProductSearchModel(model.ElevGenGuidsAndHookProductSearchModel, elevGenGuidsAndHook);
            }

            //prepare model locales
            if (!excludeProperties)
            {
                // Each language gets every localizable field listed below. A field added to the
                // entity but not added here shows blank in that language's tab. The model's
                // Locales must have a matching property for each field.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenGuidsAndHookLocalizedModel>(async (locale, languageId) =>
                {
                    // Fields come in pairs: a name and its _val value, each translated separately.
                    // The false, false arguments mean an untranslated field stays empty instead of
                    // showing the base text.
                    locale.method = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.method, languageId, false, false);
                    locale.method_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.method_val, languageId, false, false);
                    locale.rotation_off_axis = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.rotation_off_axis, languageId, false, false);
                    locale.rotation_off_axis_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.rotation_off_axis_val, languageId, false, false);
                    locale.off_axis_translation = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.off_axis_translation, languageId, false, false);
                    locale.off_axis_translation_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.off_axis_translation_val, languageId, false, false);
                    locale.ref_plane_rotation = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ref_plane_rotation, languageId, false, false);
                    locale.ref_plane_rotation_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ref_plane_rotation_val, languageId, false, false);
                    locale.random_rotation = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.random_rotation, languageId, false, false);
                    locale.random_rotation_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.random_rotation_val, languageId, false, false);
                    locale.global_rotation = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.global_rotation, languageId, false, false);
                    locale.global_rotation_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.global_rotation_val, languageId, false, false);
                    locale.difference_method = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.difference_method, languageId, false, false);
                    locale.difference_method_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.difference_method_val, languageId, false, false);
                    locale.incre_off_axis = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.incre_off_axis, languageId, false, false);
                    locale.incre_off_axis_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.incre_off_axis_val, languageId, false, false);
                    locale.voltage_id = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.voltage_id, languageId, false, false);
                    locale.voltage_id_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.voltage_id_val, languageId, false, false);
                    locale.elev_type = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.elev_type, languageId, false, false);
                    locale.elev_type_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.elev_type_val, languageId, false, false);
                    locale.lad_dim = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_dim, languageId, false, false);
                    locale.lad_dim_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_dim_val, languageId, false, false);
                    locale.material_thickness = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.material_thickness, languageId, false, false);
                    locale.material_thickness_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.material_thickness_val, languageId, false, false);
                    locale.need_copper_pad = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.need_copper_pad, languageId, false, false);
                    locale.need_copper_pad_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.need_copper_pad_val, languageId, false, false);
                    locale.electrode_diam = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.electrode_diam, languageId, false, false);
                    locale.electrode_diam_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.electrode_diam_val, languageId, false, false);
                    locale.generatrix = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.generatrix, languageId, false, false);
                    locale.generatrix_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.generatrix_val, languageId, false, false);
                    locale.circumference = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.circumference, languageId, false, false);
                    locale.circumference_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.circumference_val, languageId, false, false);
                    locale.adress = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.adress, languageId, false, false);
                    locale.adress_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.adress_val, languageId, false, false);
                    locale.clip_height = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.clip_height, languageId, false, false);
                    locale.clip_height_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.clip_height_val, languageId, false, false);
                    locale.lad_position_mod = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_position_mod, languageId, false, false);
                    locale.lad_position_mod_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_position_mod_val, languageId, false, false);
                    locale.lad_position = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_position, languageId, false, false);
                    locale.lad_position_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.lad_position_val, languageId, false, false);
                    locale.conical = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.conical, languageId, false, false);
                    locale.conical_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.conical_val, languageId, false, false);
                    locale.LAD_D1 = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_D1, languageId, false, false);
                    locale.LAD_D1_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_D1_val, languageId, false, false);
                    locale.LAD_L1 = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_L1, languageId, false, false);
                    locale.LAD_L1_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_L1_val, languageId, false, false);
                    locale.LAD_ReL1 = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_ReL1, languageId, false, false);
                    locale.LAD_ReL1_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.LAD_ReL1_val, languageId, false, false);
                    locale.fixed_h = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.fixed_h, languageId, false, false);
                    locale.fixed_h_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.fixed_h_val, languageId, false, false);
                    locale.offset_h = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.offset_h, languageId, false, false);
                    locale.offset_h_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.offset_h_val, languageId, false, false);
                    locale.ruler_res = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ruler_res, languageId, false, false);
                    locale.ruler_res_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ruler_res_val, languageId, false, false);
                    locale.downward_end = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.downward_end, languageId, false, false);
                    locale.downward_end_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.downward_end_val, languageId, false, false);
                    locale.ruler_pos = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ruler_pos, languageId, false, false);
                    locale.ruler_pos_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ruler_pos_val, languageId, false, false);
                    locale.length_osc = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.length_osc, languageId, false, false);
                    locale.length_osc_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.length_osc_val, languageId, false, false);
                    locale.hatch_dens = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.hatch_dens, languageId, false, false);
                    locale.hatch_dens_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.hatch_dens_val, languageId, false, false);
                    locale.height_fac = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.height_fac, languageId, false, false);
                    locale.height_fac_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.height_fac_val, languageId, false, false);
                    locale.hatch_prec = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.hatch_prec, languageId, false, false);
                    locale.hatch_prec_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.hatch_prec_val, languageId, false, false);
                    locale.grey_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.grey_val, languageId, false, false);
                    locale.grey_val_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.grey_val_val, languageId, false, false);
                    locale.ccw = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ccw, languageId, false, false);
                    locale.ccw_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.ccw_val, languageId, false, false);
                    locale.grey_cor = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.grey_cor, languageId, false, false);
                    locale.grey_cor_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.grey_cor_val, languageId, false, false);
                    // AdditionalInfo is the only field here without a _val partner.
                    locale.AdditionalInfo = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.AdditionalInfo, languageId, false, false);
                    locale.environment = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.environment, languageId, false, false);
                    locale.environment_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.environment_val, languageId, false, false);
                    locale.adobe_bed = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.adobe_bed, languageId, false, false);
                    locale.adobe_bed_val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.adobe_bed_val, languageId, false, false);
                    // From Ref_Plane onwards the value half is spelled _Val with a capital V, so
                    // the entity and locale model must use the same spelling.
                    locale.Ref_Plane = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Ref_Plane, languageId, false, false);
                    locale.Ref_Plane_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Ref_Plane_Val, languageId, false, false);
                    locale.Base_Layer = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Layer, languageId, false, false);
                    locale.Base_Layer_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Layer_Val, languageId, false, false);
                    locale.Base_Width = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Width, languageId, false, false);
                    locale.Base_Width_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Width_Val, languageId, false, false);
                    locale.Base_Length = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Length, languageId, false, false);
                    locale.Base_Length_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Base_Length_Val, languageId, false, false);
                    locale.Additional_Components = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Additional_Components, languageId, false, false);
                    locale.Additional_Components_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Additional_Components_Val, languageId, false, false);
                    locale.Place = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Place, languageId, false, false);
                    locale.Place_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Place_Val, languageId, false, false);
                    locale.Skin_Identifier_Inner = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Identifier_Inner, languageId, false, false);
                    locale.Skin_Identifier_Inner_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Identifier_Inner_Val, languageId, false, false);
                    locale.Skin_Identifier_Outer = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Identifier_Outer, languageId, false, false);
                    locale.Skin_Identifier_Outer_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Identifier_Outer_Val, languageId, false, false);
                    locale.Layer = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Layer, languageId, false, false);
                    locale.Layer_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Layer_Val, languageId, false, false);
                    locale.Skin_Position = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Position, languageId, false, false);
                    locale.Skin_Position_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Skin_Position_Val, languageId, false, false);
                    locale.Combine_Identifier = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Combine_Identifier, languageId, false, false);
                    locale.Combine_Identifier_Val = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Combine_Identifier_Val, languageId, false, false);
                });
            }

            // The model is returned as the caller passed it when the entity was null.
            return model;
        }

        /// <summary>
        /// Prepare paged ElevGenGuidsAndHookProduct list model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        /// <returns>ElevGenGuidsAndHookProduct list model</returns>
        public virtual async Task<ElevGenGuidsAndHookProductListModel> PrepareElevGenGuidsAndHookProductListModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel, elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            //get ElevGenGuidsAndHook products
            var elevGenGuidsAndHookProducts = (await _elevGenGuidsAndHookService.GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(elevGenGuidsAndHook.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevGenGuidsAndHookProductListModel().PrepareToGridAsync(searchModel, elevGenGuidsAndHookProducts, () =>
            {
                // The association rows are all loaded and then paged in memory by ToPagedList.
                // Only the current page is mapped, with one product query per row.
                return elevGenGuidsAndHookProducts.SelectAwait(async elevGenGuidsAndHookProduct =>
                {
                    // Each row's name comes from a separate lookup by ProductId.
                    var product = await _productService.GetProductByIdAsync(elevGenGuidsAndHookProduct.ProductId);

                    //fill in model values from the entity
                    return new ElevGenGuidsAndHookProductModel
                    {
                        Id = elevGenGuidsAndHookProduct.Id,
                        ElevGenGuidsAndHookId = elevGenGuidsAndHookProduct.ElevGenGuidsAndHookId,
                        ProductId = elevGenGuidsAndHookProduct.ProductId,
                        ProductName = product.Name
                    };
                });
            });

            // The paging totals count every association of this record, not just the rows on the
            // current page.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHookProduct search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <returns>ElevGenGuidsAndHookProduct search model</returns>
        public Task<ElevGenGuidsAndHookProductSearchModel> PrepareElevGenGuidsAndHookProductSearchModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel)
        {
            // Returns the model unchanged. The record id and the page size are set only by the
            // protected overload that takes the entity.
            return Task.FromResult(searchModel);
        }
        #endregion
    }
}
