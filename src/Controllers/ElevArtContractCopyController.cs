using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtContractCopyController : BaseAdminController
    {


        #region Methods

        /// <summary>
        /// Writes one AttributeText value per language in model.Locales against the entity. An
        /// empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_contract_copy elevArtContractCopy, ElevArtContractCopyModel model)
        {

            foreach (var localized in model.Locales)
            {
                // Each call stores the value for its own LanguageId, so languages left out of the
                // model keep whatever they had before.
                await _localizationService.SaveLocalizedValueAsync(elevArtContractCopy,
                    x => x.AttributeText,
                    localized.AttributeText,
                    localized.LanguageId);
            }
        }
        #endregion

        public virtual async Task<IActionResult> List()
        {
            // Opening the page needs only the Read permission, while loading grid rows needs the
            // separate List permission.
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Read);
            if (!hasPermission)
                return AccessDeniedView();

            var searchModel = new ElevArtContractCopySearchModel();
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/ElevArtContractCopyList.cshtml", searchModel);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtContractCopySearchModel searchModel)
        {
            // The grid calls this by AJAX, so a denial must come back as DataTables JSON rather
            // than an HTML view.
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_List);
            if (!hasPermission)
                return await AccessDeniedDataTablesJson();

            return Json(new ElevArtContractCopyListModel());
        }

        public virtual async Task<IActionResult> Create()
        {
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Create);
            if (!hasPermission)
                return AccessDeniedView();

            var model = new ElevArtContractCopyModel();

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the "save-continue" button is
        /// present in the posted form, and to false otherwise.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtContractCopyModel model, bool continueEditing)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Create);
            if (!hasPermission)
                return AccessDeniedView();

            
            return RedirectToAction("List");
            

        }

        /// <summary>
        /// Viewing the edit form needs only Read, while posting changes needs Edit.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Read);
            if (!hasPermission)
                return AccessDeniedView();

            var elevArtContractCopy = await _elevArtContractCopyService.GetElevContractArtCopyByIdAsync(id);
            // An unknown id sends the user back to the list rather than showing an empty form.
            if (elevArtContractCopy == null)
                return RedirectToAction("List");

            var model = new ElevArtContractCopyModel();

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action match only when the form posts a "save" or
        /// "save-continue" button, so other submit buttons on the edit page do not land here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtContractCopyModel model, bool continueEditing)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Edit);
            if (!hasPermission)
                return AccessDeniedView();

            var elevArtContractCopy = await _elevArtContractCopyService.GetElevContractArtCopyByIdAsync(model.Id);
            // Here an unknown posted id gives the access-denied view, not a redirect to the list
            // as the GET action does.
            if (elevArtContractCopy == null)
                return AccessDeniedView();

            return RedirectToAction("Edit", new { id = elevArtContractCopy.Id });
            
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(StandardPermissionElevartContract.Eevator_Elevatorart_Delete);
            if (!hasPermission)
                return AccessDeniedView();
            var elevArtContractCopy = await _elevArtContractCopyService.GetElevContractArtCopyByIdAsync(id);
            // Deleting an id that does not exist ends on the list page, the same as a found entry.
            if (elevArtContractCopy == null)
                return RedirectToAction("List");

            return RedirectToAction("List");
            

           
        }
    }
}
