using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Core.Caching;
using Nop.Web.Framework.Components;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    [ViewComponent(Name = "SupportRequestsPriority")]
    public partial class SupportRequestsPriorityAdminComponent : NopViewComponent
    {
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            var model = additionalData as SupportRequestsPriorityModel;

            if (model == null)
            {
                var customerRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.ModeratorsRoleName);
                bool isModerators = customerRole != null && await _customerService.IsInCustomerRoleAsync(await _workContext.GetCurrentCustomerAsync(), customerRole.SystemName);

                if (await _customerService.IsAdminAsync(await _workContext.GetCurrentCustomerAsync()) == true || isModerators == true)
                {
                    model = new SupportRequestsPriorityModel();
                    return View(ElevConstants.SupportRequestsPriorityAdminView, model);
                }
            }
            return Content(string.Empty);
        }
    }
}
