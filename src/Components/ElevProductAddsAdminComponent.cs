/*
 * Renders the admin product widget for the installation fee and for the stage, stop and door types
 * a product can be used with. A ready ElevProductExtentionModel is passed straight to the view.
 * Otherwise the product id is taken from a ProductModel or a boxed int, the product is loaded, and
 * the model is built from the product's stage, stop and door mapping rows plus its install-price
 * attribute. The admin model factory then fills the three option lists, and each item is marked
 * selected when its id appears in the matching mapping list. If no product is found, the view
 * receives a null model.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Caching;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Components;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Media;
using Nop.Core;
using Nop.Core.Infrastructure;
using System;
using Microsoft.AspNetCore.Http;
using Nop.Web.Areas.Admin.Models.Catalog;

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    /// <summary>
    /// Represents the view component to add the installation fee and product usage fields to the product details
    /// </summary>
    [ViewComponent(Name = "AddInstallFeeAndProductUseIn")]
    public partial class ElevProductAddsAdminComponent : NopViewComponent
    {
        #region Fields

        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevProductAddsAdminComponent(IElevAdminModelFactory elevAdminModelFactory,
                                             IElevDoorTypeService elevDoorTypeService,
                                             IElevStageTypeService elevStageTypeService,
                                             IElevStopTypeService elevStopTypeService,
                                             IGenericAttributeService genericAttributeService,
                                             IProductService productService)
        {
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevDoorTypeService = elevDoorTypeService;
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _genericAttributeService = genericAttributeService;
            _productService = productService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoke view component
        /// </summary>
        /// <param name="widgetZone">Widget zone name</param>
        /// <param name="additionalData">Additional parameters</param>
        /// <returns>View component result</returns>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            // A caller that already holds an extension model skips all the loading below, and that
            // model is rendered unchanged.
            var model = additionalData as ElevProductExtentionModel;

            if (model == null)
            {
                // Id stays 0 for any payload that is neither a ProductModel nor an int.
                var Id = 0;

                if (additionalData is ProductModel)
                {
                    var productModel = additionalData as ProductModel;
                    Id = productModel.Id;
                }
                else if (additionalData is int)
                {
                    Id = (int)additionalData;
                }

                var product = await _productService.GetProductByIdAsync(Id);

                // When the lookup gives no product, model remains null and the view is rendered
                // with it.
                if (product != null)
                {
                    // The three lists are created empty here because the factory calls below fill
                    // the lists passed to them and return nothing.
                    model = new ElevProductExtentionModel { AvailableStages = new List<SelectListItem>(), AvailableStops = new List<SelectListItem>(), AvailableDoorTypes = new List<SelectListItem>() };
                    model.Id = product.Id;
                    // Each selected-id list holds the type ids taken from the product's mapping
                    // rows.
                    model.SelectedStageIds = (await _elevStageTypeService.GetProductElevStageTypesByProductIdAsync(product.Id)).Select(p => p.ElevStageTypeId).ToList();
                    model.SelectedStopsIds = (await _elevStopTypeService.GetProductElevStopTypesByProductIdAsync(product.Id)).Select(p => p.ElevStopTypeId).ToList();
                    model.SelectedDoorTypesIds = (await _elevDoorTypeService.GetProductElevDoorTypesByProductIdAsync(product.Id)).Select(p => p.ElevDoorTypeId).ToList();
                    model.ProductInstallPrice = await _genericAttributeService.GetAttributeAsync<decimal>(product, EevatorDefaults.ProductInstallPriceAttribute);

                    // Passing false asks for no special default item, so the lists hold only the
                    // entries the factory adds for the types themselves.
                    await _elevAdminModelFactory.PrepareElevStageTypesAsync(model.AvailableStages, false);
                    await _elevAdminModelFactory.PrepareElevStopTypesAsync(model.AvailableStops, false);
                    await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableDoorTypes, false);

                    // int.Parse assumes every item Value is numeric and throws FormatException
                    // otherwise. For example, with SelectedStageIds [2, 5], the item with Value
                    // "5" is selected and the item with Value "3" is not.
                    foreach (var s in model.AvailableStages)
                    {
                        s.Selected = model.SelectedStageIds.Contains(int.Parse(s.Value));
                    }

                    foreach (var s in model.AvailableStops)
                    {
                        s.Selected = model.SelectedStopsIds.Contains(int.Parse(s.Value));
                    }

                    foreach (var s in model.AvailableDoorTypes)
                    {
                        s.Selected = model.SelectedDoorTypesIds.Contains(int.Parse(s.Value));
                    }
                }
            }

            return View(ElevConstants.AddInstallFeeAndProductUseInViewComponentView, model);
        }

        #endregion
    }
}
