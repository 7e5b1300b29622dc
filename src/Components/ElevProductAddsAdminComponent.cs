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
        #region Methods

        /// <summary>
        /// Invoke view component
        /// </summary>
        /// <param name="widgetZone">Widget zone name</param>
        /// <param name="additionalData">Additional parameters</param>
        /// <returns>View component result</returns>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            var model = additionalData as ElevProductExtentionModel;

            if (model == null)
            {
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

                if (product != null)
                {
                    model = new ElevProductExtentionModel();
                    model.Id = product.Id;
                    model.IntroductionId = product.introduction_id;
                    model.StagesTypeId = product.elev_stages_type.Id;
                    model.StopsTypeId = product.elev_stops_type.Id;
                    model.DoorsTypeId = product.elev_doors_type.Id;
                    model.InstallationFees = product.installation_fees;

                    await _elevAdminModelFactory.PrepareIntroDuctionsAsync(model.IntroDuctions, false);
                    await _elevAdminModelFactory.PrepareElevStageTypesAsync(model.elev_product_stage_type, false);
                    await _elevAdminModelFactory.PrepareElevStopTypesAsync(model.elev_product_stop_type, false);
                    await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.elev_product_door_type, false);

                    foreach (var s in model.IntroDuctions)
                    {
                        s.Selected = s.Value == product.introduction_id.ToString();
                    }

                    foreach (var s in model.elev_product_stage_type)
                    {
                        s.Selected = s.Value == product.elev_stages_type.Id.ToString();
                    }

                    foreach (var s in model.elev_product_stop_type)
                    {
                        s.Selected = s.Value == product.elev_stops_type.Id.ToString();
                    }

                    foreach (var s in model.elev_product_door_type)
                    {
                        s.Selected = s.Value == product.elev_doors_type.Id.ToString();
                    }
                }
            }

            return View(ElevConstants.AddInstallFeeAndProductUseInViewComponentView, model);
        }

        #endregion
    }
}
