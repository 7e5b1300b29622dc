/*
 * Shows the public store link for creating support requests, or an error notice, depending on
 * plugin settings and on attributes of the current customer. Nothing is rendered when the setting
 * disables the link or the customer's T-user flag is 0. Otherwise the customer's stored view count
 * is compared with the configured limit. At or above the limit, the error view gets a model with
 * type -2; below it, the normal view gets type 1, each with a fixed message.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using Nop.Web.Framework.Components;
using Nop.Core;
using Nop.Services.Common;
using Nop.Services.Configuration;
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    /// <summary>
    /// Represents the view component to display support links on the public store
    /// </summary>
    [ViewComponent(Name = "SupportRequestsCreateLink")]
    public partial class SupportRequestsPublicComponent : NopViewComponent
    {
        #region Fields

        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ISettingService _settingService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        public SupportRequestsPublicComponent(IGenericAttributeService genericAttributeService,
                                              ISettingService settingService,
                                              IWorkContext workContext)
        {
            _genericAttributeService = genericAttributeService;
            _settingService = settingService;
            _workContext = workContext;
        }

        #endregion

        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            // Settings are loaded for store id 0, and a customer whose T-user attribute reads as 0
            // sees nothing.
            if (!(await _settingService.LoadSettingAsync<EevatorSettings>(0)).ShowCreateSupportRequestLink || await _genericAttributeService.GetAttributeAsync<int>(await _workContext.GetCurrentCustomerAsync(), ElevConstants.CurrentCustomerIsTuser) == 0)
            {
                return Content(string.Empty);
            }
            else
            {
                // The count is read from the current customer, and it is the only value that
                // decides between the two views below.
                int views = await _genericAttributeService.GetAttributeAsync<int>(await _workContext.GetCurrentCustomerAsync(), ElevConstants.CurrentCustomerViewsProductsEtc);

                // The same settings are loaded a second time here to get the limit value.
                var settingSite = await _settingService.LoadSettingAsync<EevatorSettings>(0);

                // The limit is inclusive: with PublicViewProductsRequestsSupport at 10, a count of
                // 10 shows the error view and a count of 9 shows the create link.
                if (views >= settingSite.PublicViewProductsRequestsSupport)
                {
                    var model = new PublicInfoModel
                    {
                        Type = -2,
                        Message = "يجب عليك الإتصال بالادارة للحصول على الدعم"
                    };

                    return View(ElevConstants.SupportRequestsPublicErrorView, model);
                }
                else
                {
                    var model = new PublicInfoModel
                    {
                        Type = 1,
                        Message = "إنشاء طلبات دعم جديدة"
                    };

                    return View(ElevConstants.SupportRequestsPublicView, model);
                }
            }
        }
    }
}
