/*
 * Admin-area controller for the installation records, guarded by the platform's admin
 * authorization and the admin area attribute. Its constructor receives the installation service,
 * its model factory and the shared platform services through dependency injection: activity log,
 * date/time helper, localization, notifications, permissions and work context. Each service is
 * kept in a read-only field.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    [AuthorizeAdmin]
    [Area(AreaNames.ADMIN)]
    public partial class ElevArtInstallController : BaseAdminController
    {

        #region Fields

        private readonly IElevArtInstallService _elevArtInstallService;
        /// <summary>
        /// Builds the search, paged list and localized edit models for installation records.
        /// </summary>
        private readonly IElevArtInstallModelFactory _elevArtInstallModelFactory;
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Converts between the current user's time zone and UTC.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Gives access to the current request's customer and working language.
        /// </summary>
        private readonly IWorkContext _workContext;
        #endregion


        #region Ctor
        /// <summary>
        /// Each argument is stored unchanged. Because the fields are readonly, they are set once
        /// here and never reassigned for the life of the controller, which ASP.NET Core creates per
        /// request by default.
        /// </summary>
        public ElevArtInstallController(IElevArtInstallService elevArtInstallService,
            IElevArtInstallModelFactory elevArtInstallModelFactory,
            ICustomerActivityService customerActivityService,
            IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IWorkContext workContext)
        {
            _elevArtInstallService = elevArtInstallService;
            _elevArtInstallModelFactory = elevArtInstallModelFactory;
            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _workContext = workContext;
        }
        #endregion


    }
}
