using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Core;
using Nop.Core.Domain.Logging;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtOpeningController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Admin list page for opening records. It uses the same elevator role check as the
        /// maintenance screens.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningSearchModelAsync(new ElevArtOpeningSearchModel());
            return View(model);
        }

        /// <summary>
        /// Grid data endpoint. A denied request gets JSON that the data table can display, rather
        /// than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtOpeningSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(new ElevArtOpeningModel(), null);

            return View(model);
        }

        /// <summary>
        /// Unlike maintenance records, openings store no user, store or time stamp. Only the posted
        /// fields are saved.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The entity is built entirely from the posted model, and its id is assigned by
                // the database when it is saved.
                var elevArtOpening = model.ToEntity<elev_art_opening>();

                await _context.AddAsync(elevArtOpening);
                await _context.SaveChangesAsync();

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtOpenings",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtOpenings"), elevArtOpening.v_artifact_name));

                // The log entry and the notification come only after a successful save. A save
                // failure throws before either one.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Common.ElementAddedSuccessfully"));

                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// An unknown id returns the user to the list. The showtour flag is copied onto the model
        /// as given.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            var elevArtOpening = await _context.elev_art_opening.SingleOrDefaultAsync(x => x.v_artopening_ID.Equals(id));
            if (elevArtOpening == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(null, elevArtOpening);
            model.ShowTour = showtour;

            return View(model);
        }

        /// <summary>
        /// Only posts from the "save" or "save-continue" buttons reach this action. The
        /// continueEditing flag is ignored, because the action always redirects to the list.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            //try to get a elevArtOpening with the specified id
            var elevArtOpening = await _context.elev_art_opening.SingleOrDefaultAsync(x => x.v_artopening_ID.Equals(model.v_artopening_ID));

            if (elevArtOpening == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                elevArtOpening = model.ToEntity(elevArtOpening);

                // Update marks every column as modified, so all mapped fields are written, not
                // only the ones that changed.
                _context.Update(elevArtOpening);
                await _context.SaveChangesAsync();

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtOpening",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtOpening"), elevArtOpening.v_artifact_name));

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Updated"));

                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(model, elevArtOpening, true);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// Deleting an unknown id just redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(ElevatorPermissionProvider.Elevator.Role))
                return AccessDeniedView();

            //try to get a elevArtOpening with the specified id
            var elevArtOpening = await _context.elev_art_opening.SingleOrDefaultAsync(x => x.v_artopening_ID.Equals(id));

            if (elevArtOpening == null)
                return RedirectToAction("List");
            
            // The record is removed permanently. Its v_artifact_name is read from the entity still
            // held in memory for the log entry.
            _context.elev_art_opening.Remove(elevArtOpening);
            await _context.SaveChangesAsync();

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtOpening",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtOpening"), elevArtOpening.v_artifact_name));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Deleted"));

            return RedirectToAction("List");
        }
        #endregion
    }
}
