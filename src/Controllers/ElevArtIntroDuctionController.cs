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
    /// Admin-area controller for introduction entries; access is limited to admins.
    /// </summary>
    [AuthorizeAdmin]
    [Area(AreaNames.ADMIN)]
    public class ElevArtIntroDuctionController : BaseAdminController
    {

        #region Fields

        private readonly ElevArtIntroDuctionService _elevArtIntroDuctionService;
        private readonly IElevArtIntroDuctionModelFactory _elevArtIntroDuctionModelFactory;
        #endregion


        #region Ctor
        public ElevArtIntroDuctionController(ElevArtIntroDuctionService elevArtIntroDuctionService,
            IElevArtIntroDuctionModelFactory elevArtIntroDuctionModelFactory    )
        {
            _elevArtIntroDuctionService = elevArtIntroDuctionService;
            _elevArtIntroDuctionModelFactory = elevArtIntroDuctionModelFactory; 
        }
        #endregion


        #region ElevArtIntroDuction
        
        /// <summary>
        /// Serves the list page; rows are loaded later by the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionSearchModelAsync(new ElevArtIntroDuctionSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevArtIntroDuction/List.cshtml", model); 
        }

        /// <summary>
        /// Grid endpoint that returns the introduction rows as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtIntroDuctionSearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionListModelAsync(searchModel);

            return Json(model);
        }

        #endregion
    }
}
