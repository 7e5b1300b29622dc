/*
 * Lists support requests in an admin data grid. The GET renders the page with an empty search
 * model. The grid then posts its paging values to the POST, which returns JSON. Requests are read
 * newest first by CreatedOnUtc, one page at a time. Each row gets the customer's name and email,
 * the store name and user-local times through its own lookups.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// The support requests page that the route provider's "SupportRequests" route leads to
    /// </summary>
    public partial class SupportRequestsController : BasePluginController
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IPermissionService _permissionService;
        private readonly IRepository<support_request> _supportRequestRepository;
        private readonly IStoreService _storeService;

        #endregion

        #region Ctor

        public SupportRequestsController(ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IPermissionService permissionService,
            IRepository<support_request> supportRequestRepository,
            IStoreService storeService)
        {
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _permissionService = permissionService;
            _supportRequestRepository = supportRequestRepository;
            _storeService = storeService;
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> List()
        {
            // The permission comes from the plugin's own SupportRequestsPermissionProvider, not
            // from a standard host permission.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Eevator/Views/SupportRequests/List.cshtml", new BaseSearchModel());
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(BaseSearchModel searchModel)
        {
            // The POST is the grid's data request, so a denial comes back as data-tables JSON
            // rather than a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                return await AccessDeniedDataTablesJson();

            // Page is 1-based on the search model, but the repository takes a 0-based index. For
            // example, Page 3 with PageSize 10 gives index 2, which is rows 21–30 in newest-first
            // order.
            var supportRequests = await _supportRequestRepository.GetAllPagedAsync(query => query.OrderByDescending(request => request.CreatedOnUtc),
                searchModel.Page - 1, searchModel.PageSize);

            var model = await new SupportRequestListModel().PrepareToGridAsync(searchModel, supportRequests, () =>
            {
                return supportRequests.SelectAwait(async supportRequest =>
                {
                    // Every row makes its own customer, name, store and time-conversion calls, so
                    // the work grows with PageSize.
                    var customer = await _customerService.GetCustomerByIdAsync(supportRequest.CustomerId);

                    // CustomerInfo is null when the customer is not found; otherwise it is "full
                    // name / email". StoreName is null for an unknown store, and UpdatedOn is null
                    // when UpdatedOnUtc has no value.
                    return new SupportRequestModel
                    {
                        Id = supportRequest.Id,
                        CustomerId = supportRequest.CustomerId,
                        CustomerInfo = customer == null ? null : $"{await _customerService.GetCustomerFullNameAsync(customer)} / {customer.Email}",
                        StoreName = (await _storeService.GetStoreByIdAsync(supportRequest.StoreId))?.Name,
                        MessageText = supportRequest.MessageText,
                        ReplyText = supportRequest.ReplyText,
                        Rating = supportRequest.Rating,
                        CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.CreatedOnUtc, DateTimeKind.Utc),
                        UpdatedOn = supportRequest.UpdatedOnUtc.HasValue ? await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.UpdatedOnUtc.Value, DateTimeKind.Utc) : null
                    };
                });
            });

            return Json(model);
        }

        #endregion
    }
}
