/*
 * Handles admin-area requests about dismissal notices for the plugin, and the class attributes let
 * only admin users in and check the antiforgery token on form posts. The constructor keeps ten
 * injected services in protected fields, so that overriding or partial members can reach them. The
 * one action, List, reads none of these services and sends the browser to Index.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers.Admin
{
    [AuthorizeAdmin]
    [Area(AreaNames.Admin)]
    [AutoValidateAntiforgeryToken]
    public partial class ElevDismissalNoticeController : BasePluginController
    {

        #region Fields

        protected readonly IDateTimeHelper _dateTimeHelper;
        protected readonly IElevDismissalNoticeetailService _elevDismissalNoticeDetailService;
        protected readonly IElevDismissalNoticeService _elevDismissalNoticeService;
        protected readonly IElevDismissalNoticeProductService _elevDismissalNoticeProductService;
        protected readonly IElevDismissalNoticeModelFactory _elevDismissalNoticeModelFactory;
        protected readonly IExportManager _exportManager;
        protected readonly ILocalizationService _localizationService;
        protected readonly INotificationService _notificationService;
        protected readonly IPermissionService _permissionService;
        protected readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// The services come from dependency injection, and each is stored once in the matching
        /// field with no null check.
        /// </summary>
        public ElevDismissalNoticeController(IDateTimeHelper dateTimeHelper,
            IElevDismissalNoticeetailService elevDismissalNoticeDetailService,
            IElevDismissalNoticeService elevDismissalNoticeService,
            IElevDismissalNoticeProductService elevDismissalNoticeProductService,
            IElevDismissalNoticeModelFactory elevDismissalNoticeModelFactory,
            IExportManager exportManager,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IProductService productService)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
            _elevDismissalNoticeService = elevDismissalNoticeService;
            _elevDismissalNoticeProductService = elevDismissalNoticeProductService;
            _elevDismissalNoticeModelFactory = elevDismissalNoticeModelFactory;
            _exportManager = exportManager;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The optional date_trans value is not read, so any value, including null or none at all,
        /// gives the same redirect.
        /// </summary>
        public virtual IActionResult List(int? date_trans)
        {
            // With no controller named, the redirect goes to the Index action of this same
            // controller within the admin area.
            return RedirectToAction("Index");
        }
        #endregion

    }
}
