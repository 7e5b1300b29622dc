/*
 * Renders the support-request priority widget for admins and for members of the moderators role.
 * It builds a fresh model, and when the widget data is an entity model naming an existing customer
 * role, it fills in that role's id and its stored high-priority flag. Anyone else, and any call
 * whose data is already a SupportRequestsPriorityModel, gets empty content.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Core.Caching;
using Nop.Web.Framework.Components;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Customers;
using Nop.Core;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    [ViewComponent(Name = "SupportRequestsPriority")]
    public partial class SupportRequestsPriorityAdminComponent : NopViewComponent
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        public SupportRequestsPriorityAdminComponent(ICustomerService customerService,
                                                     IGenericAttributeService genericAttributeService,
                                                     IWorkContext workContext)
        {
            _customerService = customerService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            var model = additionalData as SupportRequestsPriorityModel;

            if (model == null)
            {
                var customerRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.ModeratorsRoleName);
                // If the moderators role record does not exist, isModerators is false and only
                // admins pass the check below.
                bool isModerators = customerRole != null && await _customerService.IsInCustomerRoleAsync(await _workContext.GetCurrentCustomerAsync(), customerRole.SystemName);

                if (await _customerService.IsAdminAsync(await _workContext.GetCurrentCustomerAsync()) == true || isModerators == true)
                {
                    // When the payload names no existing role, the model is rendered just as it
                    // was constructed.
                    model = new SupportRequestsPriorityModel();
                    //the customer role whose page shows the widget, with its saved flag
                    if (additionalData is BaseNopEntityModel roleModel && await _customerService.GetCustomerRoleByIdAsync(roleModel.Id) is CustomerRole role)
                    {
                        model.Id = role.Id;
                        model.SupportRequestHightPriority = await _genericAttributeService.GetAttributeAsync<bool>(role, EevatorDefaults.HightPriorityAttribute);
                    }
                    return View(ElevConstants.SupportRequestsPriorityAdminView, model);
                }
            }
            // Reached both for users without rights and when additionalData was already a
            // SupportRequestsPriorityModel, since a model is only built when the cast above gave
            // null.
            return Content(string.Empty);
        }
    }
}
