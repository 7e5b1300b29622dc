/*
 * Saves the extra fields that the plug-in's widgets add to admin edit pages, once the host
 * publishes the posted model. The handler reads the values straight from the current request's
 * form, picks a branch by the model's type, loads the stored entity by the model's Id and writes
 * to it. Address, customer and customer role values become generic attributes of that entity, and
 * so does a product's install price. A product's stage, stop and door type selections are synced
 * with its stored link rows. Without a form request, a listed model type or a stored entity,
 * nothing is saved.
 */
using Microsoft.AspNetCore.Http;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Events;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Web.Areas.Admin.Models.Customers;
using Nop.Web.Framework.Events;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Saves the fields that the plugin's admin widgets add to the address, customer, product and
    /// customer role pages when the host posts those pages
    /// </summary>
    public partial class WidgetModelReceivedConsumer : IConsumer<ModelReceivedEvent<BaseNopModel>>
    {
        #region Fields

        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly IGenericAttributeService _genericAttributeService;
        /// <summary>
        /// The posted widget fields are read from this request's form, not from the model's
        /// properties.
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public WidgetModelReceivedConsumer(IAddressService addressService,
            ICustomerService customerService,
            IElevDoorTypeService elevDoorTypeService,
            IElevStageTypeService elevStageTypeService,
            IElevStopTypeService elevStopTypeService,
            IGenericAttributeService genericAttributeService,
            IHttpContextAccessor httpContextAccessor,
            IProductService productService)
        {
            _addressService = addressService;
            _customerService = customerService;
            _elevDoorTypeService = elevDoorTypeService;
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _genericAttributeService = genericAttributeService;
            _httpContextAccessor = httpContextAccessor;
            _productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// True when any value posted under the key is exactly "true", so a key posted as
        /// "true","false" counts as checked; "True", other text or a missing key gives false.
        /// </summary>
        protected virtual bool IsChecked(IFormCollection form, string key) => form[key].Any(value => value == "true");

        /// <summary>
        /// Keeps, in order, each posted value that parses to a positive int: "3","x","0","7" gives
        /// [3, 7], and a missing key gives an empty list.
        /// </summary>
        protected virtual IList<int> Ids(IFormCollection form, string key) =>
            form[key].Select(value => int.TryParse(value, out var id) ? id : 0).Where(id => id > 0).ToList();

        #endregion

        #region Methods

        public virtual async Task HandleEventAsync(ModelReceivedEvent<BaseNopModel> eventMessage)
        {
            // HttpContext is null outside a request, and reading Form on a request without form
            // content throws, so both cases return before the form is touched.
            var request = _httpContextAccessor.HttpContext?.Request;
            if (request == null || !request.HasFormContentType)
                return;
            var form = request.Form;

            // A case is chosen only when the type matches and its when-guard finds the entity; a
            // model of another type, or one whose Id finds nothing, matches no case and saves
            // nothing.
            switch (eventMessage.Model)
            {
                case AddressModel addressModel when await _addressService.GetAddressByIdAsync(addressModel.Id) is { } address:
                    // Stored as the posted text without parsing; a missing field gives an empty
                    // string, and a field posted twice gives its values joined by a comma.
                    await _genericAttributeService.SaveAttributeAsync(address, EevatorDefaults.AddressLatitudeAttribute, form[EevatorDefaults.AddressLatitudeAttribute].ToString());
                    await _genericAttributeService.SaveAttributeAsync(address, EevatorDefaults.AddressLongitudeAttribute, form[EevatorDefaults.AddressLongitudeAttribute].ToString());
                    await _genericAttributeService.SaveAttributeAsync(address, EevatorDefaults.AddressHomeEnterancePichAttribute, form[EevatorDefaults.AddressHomeEnterancePichAttribute].ToString());
                    break;

                case CustomerModel customerModel when await _customerService.GetCustomerByIdAsync(customerModel.Id) is { } customer:
                    // These keys are form field names, not the attribute names; the employee flag
                    // is stored as "1" or "0", and the other three values as posted text.
                    await _genericAttributeService.SaveAttributeAsync(customer, EevatorDefaults.CustomerIDAttribute, form["CustomerID"].ToString());
                    await _genericAttributeService.SaveAttributeAsync(customer, EevatorDefaults.CustomerIsEmployeeAttribute, IsChecked(form, "IsEmployee") ? "1" : "0");
                    await _genericAttributeService.SaveAttributeAsync(customer, ElevConstants.IsTUserViewProducts, form["IsUser"].ToString());
                    await _genericAttributeService.SaveAttributeAsync(customer, EevatorDefaults.CustomerManagerIdAttribute, form["EmployeeManagerId"].ToString());
                    break;

                case ProductModel productModel when await _productService.GetProductByIdAsync(productModel.Id) is { } product:
                    // Stored as posted text; the price is not parsed or checked here.
                    await _genericAttributeService.SaveAttributeAsync(product, EevatorDefaults.ProductInstallPriceAttribute, form["ProductInstallPrice"].ToString());

                    // Syncs the stage links with the posted ids. An existing link whose id is in
                    // the list is kept and struck from the list, and every other link is deleted.
                    // The ids left over become new links. With 1,2 stored and 2,5 posted, 1 is
                    // deleted, 2 is kept and 5 is inserted; a form without this key deletes every
                    // stage link.
                    var stageIds = Ids(form, "SelectedStageIds");
                    foreach (var link in await _elevStageTypeService.GetProductElevStageTypesByProductIdAsync(product.Id))
                        if (!stageIds.Remove(link.ElevStageTypeId))
                            await _elevStageTypeService.DeleteProductElevStageTypeAsync(link);
                    foreach (var id in stageIds)
                        await _elevStageTypeService.InsertProductElevStageTypeAsync(new elev_product_stage_type { ProductId = product.Id, ElevStageTypeId = id });

                    // Stop and door types follow the same sync, under the form keys
                    // "SelectedStopsIds" and "SelectedDoorTypesIds", which the widget's field
                    // names must match exactly.
                    var stopIds = Ids(form, "SelectedStopsIds");
                    foreach (var link in await _elevStopTypeService.GetProductElevStopTypesByProductIdAsync(product.Id))
                        if (!stopIds.Remove(link.ElevStopTypeId))
                            await _elevStopTypeService.DeleteProductElevStopTypeAsync(link);
                    foreach (var id in stopIds)
                        await _elevStopTypeService.InsertProductElevStopTypeAsync(new elev_product_stop_type { ProductId = product.Id, ElevStopTypeId = id });

                    var doorIds = Ids(form, "SelectedDoorTypesIds");
                    foreach (var link in await _elevDoorTypeService.GetProductElevDoorTypesByProductIdAsync(product.Id))
                        if (!doorIds.Remove(link.ElevDoorTypeId))
                            await _elevDoorTypeService.DeleteProductElevDoorTypeAsync(link);
                    foreach (var id in doorIds)
                        await _elevDoorTypeService.InsertProductElevDoorTypeAsync(new elev_product_door_type { ProductId = product.Id, ElevDoorTypeId = id });
                    break;

                case CustomerRoleModel roleModel when await _customerService.GetCustomerRoleByIdAsync(roleModel.Id) is { } role:
                    // Saved as a bool rather than text; a missing value, or any value other than
                    // "true", saves false.
                    await _genericAttributeService.SaveAttributeAsync(role, EevatorDefaults.HightPriorityAttribute, IsChecked(form, "SupportRequestHightPriority"));
                    break;
            }
        }

        #endregion
    }
}
