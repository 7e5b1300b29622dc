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
    /// <summary>
    /// Admin-area controller; every action requires an authenticated admin and routes under the
    /// admin area.
    /// </summary>
    [AuthorizeAdmin]
    [Area(AreaNames.ADMIN)]
    public class ElevArtGeneralConditionController : BaseAdminController
    {

        #region Fields

        private readonly ElevArtGeneralConditionService _elevArtGeneralConditionService;
        private readonly IElevArtGeneralConditionModelFactory _elevArtGeneralConditionModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        #endregion


        #region Ctor
        public ElevArtGeneralConditionController(ElevArtGeneralConditionService elevArtGeneralConditionService,
            IElevArtGeneralConditionModelFactory elevArtGeneralConditionModelFactory,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService)
        {
            _elevArtGeneralConditionService = elevArtGeneralConditionService;
            _elevArtGeneralConditionModelFactory = elevArtGeneralConditionModelFactory;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }
        #endregion


        #region ElevArtGeneralCondition


        /// <summary>
        /// Shares the "List" action name with the grid post; FormValueRequired picks this overload
        /// only when the form carries the "go-to-report" button value. The search model is bound
        /// but not used.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("go-to-report")]
        public async Task<IActionResult> GoToReport(ElevArtGeneralConditionSearchModel searchModel)
        {
 
            // Always opens the report with the "all" exam type and the "The" body, whatever
            // filters are on the list form.
            return RedirectToAction("Index", "Report",
                new { TypeExam = (int)GeneralTypeExam.all, TypeBody = (int)TypeBody.The } );
        }

        /// <summary>
        /// Selected when the posted form contains "go-to-reportMost"; the bound detail search model
        /// is not read.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("go-to-reportMost")]
        public async Task<IActionResult> GoToMostReport(ElevArtGeneralConditionDetailSearchModel searchModel)
        {
            return RedirectToAction("MostReport", "Report", new { TypeExam = (int)GeneralTypeExam.all});
        }



        /// <summary>
        /// The GET list page defaults to the "The" body type, and the default date and the "all"
        /// exam type are preset on the model. The grid rows themselves come from the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List(int TypeBodyExam = (int)TypeBody.The)
        {
            //prepare model
            var model = new ElevArtGeneralConditionSearchModel();
            model.TypeBody = TypeBodyExam;
            model.DefaultDate = true;
            model.Id = (int)GeneralTypeExam.all;
            return View("~/Plugins/FenriNia.Eevator/Views/ElevArtGeneralCondition/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtGeneralConditionSearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionListModelAsync(searchModel);

            return Json(model);
        }

     

        /// <summary>
        /// Both guards below fall back to the plain list page for the same body, so id -1 or exam
        /// type 0 never reach the specific-exam view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> SpectExam(int TypeExam, int id, int TypeBody)
        {
            var model = new ElevArtGeneralConditionSearchModel();
            model.TypeBody = TypeBody;

            if (id ==-1)  return await List(TypeBody);

            if (TypeExam == 0)
               return   await List(TypeBody);


            // Id carries the exam-type filter later used by the list factory. The displayed text
            // is taken from id cast to TypeExam, not from TypeExam.
            model.Id = TypeExam;
            model.DefaultDate = true;

            // Casting id to the enum does not check it is defined; an undefined value goes to
            // ToNameString as is.
            var TextExam = ((Nop.Plugin.FenriNia.Eevator.Domain.TypeExam)id).ToNameString();
            model.TextExam = TextExam;
            
            return View("~/Plugins/FenriNia.Eevator/Views/ElevArtGeneralCondition/SpecExam.cshtml", model);

        }

        #endregion

    }
}
