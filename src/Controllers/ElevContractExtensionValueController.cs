using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Filters;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Messages;
using Nop.Services.Configuration;

using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Services.Logging;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// Admin controller for contract extension values and their installments. Each view is
    /// addressed by its full plugin path, so moving the plugin's view folder means editing every
    /// path string below.
    /// </summary>
    public class ElevContractExtensionValueController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Walks each locale entry of the model. model.Locales must not be null, or foreach throws
        /// before anything else runs.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_contractextension_value elevContractExtensionValue, ElevContractExtensionValueModel model)
        {
            foreach (var localized in model.Locales)
            {
            }
        }

        /// <summary>
        /// Same locale walk for installments. model.Locales must not be null here either.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments, ElevContractExtensionValueInstallmentsModel model)
        {
            foreach (var localized in model.Locales)
            {
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Index renders the Create view with an empty model, not a list.
        /// </summary>
        public virtual IActionResult Index()
        {

            //prepare model
            var model = new ElevContractExtensionValueModel();
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);

        }

        /// <summary>
        /// Renders the list page with an empty search model; the grid then posts to
        /// ElevContractExtensionValueList for its rows.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = new ElevContractExtensionValueSearchModel();

            return View("~/Plugins/FenriNia.Eevator.Eevator/Areas/Admin/Views/ElevContractExtensionValue/List.cshtml", model);
        }

        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueList(ElevContractExtensionValueSearchModel searchModel)
        {


            // Returns the posted search model as JSON, so the grid gets its own request parameters
            // back.
            return Json(searchModel);
        }

        #region Create / Edit / Delete

        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = new ElevContractExtensionValueModel();

            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevContractExtensionValueModel model, bool continueEditing)
        {
            var elevContractExtensionValue = new elev_contractextension_value();
            await UpdateAttributeLocalesAsync(elevContractExtensionValue, model);
            // The posted model is replaced by a fresh one, so the redisplayed form comes back
            // blank whichever button was used.
            model = new ElevContractExtensionValueModel();
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);
        }


        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // Returned without a model, so the view must cope with a null Model.
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/Edit.cshtml");
        }

        [HttpPost]
        [FormValueRequired("save", "save-continue")]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevContractExtensionValueModel model, bool continueEditing)
        {
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Delete answers with the Edit view and no model.
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/Edit.cshtml");
        }

        #endregion

        #region ElevContractExtensionValueInstallmentss

        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentss(ElevContractExtensionValueInstallmentsSearchModel searchModel)
        {
            return Json(searchModel);
        }

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(int elevContractExtensionValueId)
        {
            // The same partial view serves both create and edit pop-ups.
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml");
        }

        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(ElevContractExtensionValueInstallmentsModel model)
        {
            var elevContractExtensionValueInstallments = new elev_contractextension_value_installments();
            await UpdateLocalesAsync(elevContractExtensionValueInstallments, model);

            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml");
        }

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(int id)
        {
            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml");
        }

        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(ElevContractExtensionValueInstallmentsModel model)
        {

            return View("~/Plugins/Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml");
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsDelete(int id)
        {

            // NullJsonResult sends a JSON null, which is what grid delete callbacks expect as an
            // empty reply.
            return new NullJsonResult();
        }
        #endregion
        public virtual async Task<IActionResult> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueId(string elevContractExtensionValueId, bool? addSelectStateItem, bool? addAsterisk)
        {


            // Always answers with one fixed text/value pair; none of the three parameters change
            // the result.
            return Json(new
            {
                text = "sample text",
                value = "sample text"
            });
        }

        #endregion
    }
}
