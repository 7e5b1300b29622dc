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
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// Admin-area controller for installation order items; access is limited to admins.
    /// </summary>
    [AuthorizeAdmin]
    [Area(AreaNames.ADMIN)]
    public class ElevArtInstallController : BaseAdminController
    {

        #region Fields

        private readonly ElevArtInstallService _elevArtInstallService;
        private readonly IElevArtInstallModelFactory _elevArtInstallModelFactory;
        #endregion


        #region Ctor
        public ElevArtInstallController(ElevArtInstallService elevArtInstallService,
            IElevArtInstallModelFactory elevArtInstallModelFactory)
        {
            _elevArtInstallService = elevArtInstallService;
            _elevArtInstallModelFactory = elevArtInstallModelFactory;
        }
        #endregion


        #region ElevArtInstall


        /// <summary>
        /// Builds the empty search model, including the provider drop-down, for the list page.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallSearchModelAsync(new ElevArtInstallSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevArtInstall/List.cshtml", model); 
        }

        /// <summary>
        /// Grid endpoint that returns one page of rows as JSON for the list's data table.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtInstallSearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallListModelAsync(searchModel);

            return Json(model);
        }

        #endregion
    }
}
