/*
 * Admin-area MVC controller for the general conditions. The List post passes the grid's search
 * model to the model factory and returns the paged list as JSON. Two more handlers share the List
 * action name and redirect to report pages, chosen by which submit button was pressed. SpectExam
 * either falls back to List or renders the specific-exam view with an empty search model. Services
 * come in through the constructor and are kept in read-only fields, and every action sits behind
 * the platform's admin authorization.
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
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Microsoft.AspNetCore.Http;
using Nop.Services;
using Nop.Services.Configuration;
using System.Threading.Tasks;
using Nop.Services.Common;
using Nop.Services.Logging;
using Nop.Web.Framework.Models.Extensions;


namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    [AuthorizeAdmin]
    [Area(AreaNames.ADMIN)]
    public partial class ElevArtGeneralConditionController : BaseAdminController
    {

        #region Fields

        private readonly IElevArtGeneralConditionService _elevArtGeneralConditionService;
        private readonly IElevArtGeneralConditionDetailService _elevArtGeneralConditionDetailService;
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the paged list model that List sends back as JSON.
        /// </summary>
        private readonly IElevArtGeneralConditionModelFactory _elevArtGeneralConditionModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        #endregion


        #region Ctor
        /// <summary>
        /// Constructor injection: the container supplies each service and each is stored unchanged
        /// in its read-only field.
        /// </summary>
        public ElevArtGeneralConditionController(IElevArtGeneralConditionService elevArtGeneralConditionService,
            IElevArtGeneralConditionDetailService elevArtGeneralConditionDetailService,
            ICustomerActivityService customerActivityService,
            IElevArtGeneralConditionModelFactory elevArtGeneralConditionModelFactory,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService)
        {
            _elevArtGeneralConditionService = elevArtGeneralConditionService;
            _elevArtGeneralConditionDetailService = elevArtGeneralConditionDetailService;
            _customerActivityService = customerActivityService;
            _elevArtGeneralConditionModelFactory = elevArtGeneralConditionModelFactory;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }
        #endregion


        #region ElevArtGeneralCondition


        /// <summary>
        /// Shares the action name List with the JSON List action. FormValueRequired selects this
        /// overload only when the posted form carries a go-to-report field, so a plain grid post
        /// still reaches the JSON handler.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("go-to-report")]
        public async Task<IActionResult> GoToReport(ElevArtGeneralConditionSearchModel searchModel)
        {
 
            // Opens the report whatever filters are on the list form.
            return RedirectToAction("Index", "Report");
        }

        /// <summary>
        /// Routed like GoToReport but keyed on the go-to-reportMost field. The bound detail search
        /// model is never read.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("go-to-reportMost")]
        public async Task<IActionResult> GoToMostReport(ElevArtGeneralConditionDetailSearchModel searchModel)
        {
            // RedirectToAction answers with a redirect, so the browser issues a fresh request to
            // MostReport on the Report controller.
            return RedirectToAction("MostReport", "Report");
        }



        /// <summary>
        /// Target of the grid's data request. Page and PageSize of the posted search model drive
        /// the factory's paging, so Page 1 becomes service page index 0.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtGeneralConditionSearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionListModelAsync(searchModel);

            // Serialized as JSON so the grid script reads rows and totals directly, and no view is
            // rendered.
            return Json(model);
        }

     

        /// <summary>
        /// Both guards below fall back to the plain list page, so id -1 or exam type 0 never
        /// reach the specific-exam view. The exam filters of another program have no counterpart
        /// on the general conditions, so that view shows the same list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> SpectExam(int TypeExam, int id, int TypeBody)
        {
            // An empty search model: none of TypeExam, id or TypeBody is copied into it.
            var model = new ElevArtGeneralConditionSearchModel();

            // TypeBody takes part in neither guard. Only id -1 or TypeExam 0 divert the request,
            // and id is checked first.
            if (id ==-1)  return await List();

            if (TypeExam == 0)
               return   await List();


            // The full virtual path makes view lookup independent of the action name. The file is
            // SpecExam while the action is SpectExam.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevArtGeneralCondition/SpecExam.cshtml", model);

        }

        #endregion

    }
}
