/*
 * Serves the admin pages for assay notes on changed parts and for the detail rows that belong to
 * each note, covering list and grid data, create, edit and delete. Note actions go through the
 * note service, detail actions through the detail service, and the model factory builds the
 * search, edit and detail-grid models. Every successful write stamps UTC timestamps, logs a
 * customer activity entry with the record's Id as its comment, queues a success notification and
 * redirects. Detail create and edit actions first load the parent note and throw ArgumentException
 * when it is missing, and all detail writes end on the parent note's Edit page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Data;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevChangedPartsAssayNoteController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Used after each insert, update and delete to write an activity entry whose keyword names
        /// the operation and whose comment is the affected record's Id.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Reads and writes detail rows; only the detail popups and the detail delete use it.
        /// </summary>
        private readonly IElevChangedPartsAssayNoteDetailService _elevChangedPartsAssayNoteDetailService;
        /// <summary>
        /// Builds the note search, edit and detail-grid models; the grid actions return its output
        /// directly as JSON.
        /// </summary>
        private readonly IElevChangedPartsAssayNoteModelFactory _elevChangedPartsAssayNoteModelFactory;
        private readonly IElevChangedPartsAssayNoteService _elevChangedPartsAssayNoteService;
        /// <summary>
        /// Holds the success messages queued before each redirect so the next rendered page can
        /// show them.
        /// </summary>
        private readonly INotificationService _notificationService;

        #endregion

        #region Ctor

        /// <summary>
        /// All five dependencies are supplied by the container, and every action reads them without
        /// null checks.
        /// </summary>
        public ElevChangedPartsAssayNoteController(ICustomerActivityService customerActivityService,
                                                   IElevChangedPartsAssayNoteDetailService elevChangedPartsAssayNoteDetailService,
                                                   IElevChangedPartsAssayNoteModelFactory elevChangedPartsAssayNoteModelFactory,
                                                   IElevChangedPartsAssayNoteService elevChangedPartsAssayNoteService,
                                                   INotificationService notificationService)
        {
            _customerActivityService = customerActivityService;
            _elevChangedPartsAssayNoteDetailService = elevChangedPartsAssayNoteDetailService;
            _elevChangedPartsAssayNoteModelFactory = elevChangedPartsAssayNoteModelFactory;
            _elevChangedPartsAssayNoteService = elevChangedPartsAssayNoteService;
            _notificationService = notificationService;
        }

        #endregion

        #region utilities

        protected virtual async Task UpdateAttributeLocalesAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote, ElevChangedPartsAssayNoteModel model)
        {
            
        }

        protected virtual async Task UpdateLocalesAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, ElevChangedPartsAssayNoteDetailModel model)
        {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the plugin's root admin URL to the grid page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = new ElevChangedPartsAssayNoteSearchModel();
            // The active filter offers three string values: -1 for no selection, 1 for yes and 0
            // for no. The posted search model carries one of these back to the grid query.
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            
            // The view is named by its full virtual path because plugin views are not in the
            // default view search locations.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/List.cshtml", model);
        }

        /// <summary>
        /// The grid on the List view posts its paging and filter values here. The factory turns
        /// them into a list model, which is serialised as JSON for the grid script.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteList(ElevChangedPartsAssayNoteSearchModel searchModel)
        {
            //prepare model
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The factory gets a new model and a null entity, so it prepares an empty form. The active
        /// options are added after it returns and therefore follow anything the factory put into
        /// the list.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(new ElevChangedPartsAssayNoteModel(), null);
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitted form contains a
        /// "save-continue" field. A plain "save" post leaves it false.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            // An invalid post saves nothing. The factory re-prepares the posted model, with true
            // as its third argument, and the Create view is rendered again.
            if (!ModelState.IsValid)
            {
                model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(model, null, true);
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/Create.cshtml", model);
            }

            //prepare entity
            var elevChangedPartsAssayNote = model.ToEntity<elev_changed_parts_assay_note>();


            //save
            elevChangedPartsAssayNote.Datecreated = DateTime.UtcNow;
            // Both stamps are set before the insert, so the stored row carries them from the
            // start; edits later refresh only Dateupdated.
            elevChangedPartsAssayNote.Dateupdated = DateTime.UtcNow;
            // The activity comment and the Edit redirect below both read the entity's Id after
            // this insert.
            await _elevChangedPartsAssayNoteService.InsertAsync(elevChangedPartsAssayNote);

            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

            
            // The returned activity record is not needed, so it is discarded; the keyword
            // distinguishes note creation from the update and delete keywords used below.
            _ = await _customerActivityService.InsertActivityAsync("AddNewELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.Id.ToString()) ;
            _notificationService.SuccessNotification("Added successfully");

            // For example, clicking "save" gives continueEditing false and goes back to the list,
            // while "save-continue" opens Edit for the new Id.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id });
        }

        /// <summary>
        /// An id with no matching note redirects to the list instead of showing an error page. The
        /// factory receives a null model and the loaded entity, so the form is filled from the
        /// stored record.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(id);
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(null, elevChangedPartsAssayNote);
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts that include a "save" or
        /// "save-continue" field. Forms posted by other buttons on the edit page do not reach it.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(model.Id);
            // The note is reloaded by the posted Id. A post for a note that no longer exists
            // returns to the list without saving.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // An invalid post redirects to the GET Edit action, which rebuilds the form from the
            // stored record rather than from the posted values.
            if (!ModelState.IsValid)
            {
                return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id });
            }

            // Posted values are mapped onto the loaded entity instead of a new one, so the update
            // targets the same row and keeps its Id.
            elevChangedPartsAssayNote = model.ToEntity(elevChangedPartsAssayNote);
            
            // Only the update stamp is refreshed; Datecreated keeps the value set at insert unless
            // the mapping above changes it.
            elevChangedPartsAssayNote.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteService.UpdateAsync(elevChangedPartsAssayNote);

            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

            
            _ = await _customerActivityService.InsertActivityAsync("UpdateELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.Id.ToString());
            
            _notificationService.SuccessNotification("Updated successfully");

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id });
        }

        /// <summary>
        /// Deleting an unknown id falls back to the list. The Id logged after DeleteAsync is read
        /// from the entity object that was already in memory.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(id);
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            await _elevChangedPartsAssayNoteService.DeleteAsync(elevChangedPartsAssayNote);

            _ = await _customerActivityService.InsertActivityAsync("DeleteELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.Id.ToString());
            
            _notificationService.SuccessNotification("Deleted successfully");
            return RedirectToAction("List");
        }

        #endregion

        #region ElevChangedPartsAssayNoteDetail

        /// <summary>
        /// Supplies JSON for the detail grid on a note's edit page. An unknown parent id throws
        /// ArgumentException instead of returning an empty grid, and the factory receives both the
        /// search values and the parent note.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetails(ElevChangedPartsAssayNoteDetailSearchModel searchModel)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(searchModel.ElevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");
            //prepare model
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailListModelAsync(searchModel, elevChangedPartsAssayNote);

            return Json(model);
        }

        //create
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailCreatePopup(int elevChangedPartsAssayNoteId)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(elevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            //prepare model
            var model = new ElevChangedPartsAssayNoteDetailModel();
            // The GET popup loads the parent only to confirm that it exists and throws if it does
            // not. The parent id is stored in the model so that the popup form posts it back to
            // the POST overload.
            model.ElevChangedPartsAssayNoteId = elevChangedPartsAssayNoteId;
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// The parent is resolved from the posted ElevChangedPartsAssayNoteId before validation
        /// runs, so a post for a missing note throws even when the form itself is invalid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailCreatePopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(model.ElevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            if (!ModelState.IsValid)
            {
                // An invalid popup post re-renders the popup with the posted model as it stands;
                // nothing is inserted.
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup.cshtml", model);
            }

            //fill entity from model
            var elevChangedPartsAssayNoteDetail = model.ToEntity<elev_changed_parts_assay_note_detail>();
            // The foreign key is set from the loaded note rather than trusted from the mapped
            // model, so the new row points to a note that existed at lookup time.
            elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId = elevChangedPartsAssayNote.Id;
            
            // As with notes, both stamps are set before insert and only Dateupdated changes on
            // later edits.
            elevChangedPartsAssayNoteDetail.Datecreated = DateTime.UtcNow;
            elevChangedPartsAssayNoteDetail.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteDetailService.InsertAsync(elevChangedPartsAssayNoteDetail);

            //locales
            await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);

            // The detail keyword is logged with the new detail row's Id, which is available once
            // the insert completes.
            _ = await _customerActivityService.InsertActivityAsync("Addnewelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.Id.ToString());
            _notificationService.SuccessNotification("Added successfully");

            // Returns to the parent note's Edit page using the posted parent id, which the lookup
            // above has already matched to an existing note.
            return RedirectToAction("Edit", new { id = model.ElevChangedPartsAssayNoteId });
        }
        
        //edit
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(int id)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetByIdAsync(id)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id", nameof(id));
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");
            //prepare model
            var model = elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>();
            
            // The GET edit popup loads the detail by id and then its parent, and throws if either
            // is missing. The model is mapped straight from the entity without the factory, and
            // the active options are added afterwards.
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Both the detail row (by the posted Id) and its parent (by the stored foreign key) must
        /// exist, otherwise ArgumentException is thrown before any validation or save.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailByIdAsync(model.Id)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id");
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            // An invalid post re-renders the edit popup with the posted model; the stored row is
            // not changed.
            if (!ModelState.IsValid)
            {
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup.cshtml", model);
            }

            // Posted values are mapped onto the loaded detail entity, so the update keeps the same
            // row and Id.
            elevChangedPartsAssayNoteDetail = model.ToEntity(elevChangedPartsAssayNoteDetail);
            
            elevChangedPartsAssayNoteDetail.Dateupdated = DateTime.UtcNow;
            // The update is written before the locale step and the activity entry, so both run
            // against the saved row.
            await _elevChangedPartsAssayNoteDetailService.UpdateAsync(elevChangedPartsAssayNoteDetail);

            //locales
            await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);
            
            _ = await _customerActivityService.InsertActivityAsync("Editelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.Id.ToString());
            
            _notificationService.SuccessNotification("Updated successfully");

            // The redirect target comes from the posted model's parent id, not from the parent
            // looked up above.
            return RedirectToAction("Edit", new { id = model.ElevChangedPartsAssayNoteId });
        }
        
        /// <summary>
        /// Unlike the other detail actions, delete does not load the parent note. An unknown detail
        /// id throws ArgumentException that names the id parameter.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailDelete(int id)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetByIdAsync(id)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id", nameof(id));

            // After DeleteAsync, the detail object is still held in memory, so its Id and parent
            // id can be read for logging and for the redirect.
            await _elevChangedPartsAssayNoteDetailService.DeleteAsync(elevChangedPartsAssayNoteDetail);

            _ = await _customerActivityService.InsertActivityAsync("Deleteelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.Id.ToString());
            _notificationService.SuccessNotification("Deleted successfully");
            // The redirect goes back to the Edit page of the note the deleted row belonged to,
            // using the foreign key from the deleted entity.
            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId });
        }

        #endregion
    }
}
