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

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevChangedPartsAssayNoteController : BaseAdminController
    {
        #region utilities

        protected virtual async Task UpdateAttributeLocalesAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote, ElevChangedPartsAssayNoteModel model)
        {
            
        }

        protected virtual async Task UpdateLocalesAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, ElevChangedPartsAssayNoteDetailModel model)
        {
            
        }

        #endregion

        #region Methods

        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = new ElevChangedPartsAssayNoteSearchModel();
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            
            return View(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteList(ElevChangedPartsAssayNoteSearchModel searchModel)
        {
            //prepare model
            var model = new ElevChangedPartsAssayNoteListModel();

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = new ElevChangedPartsAssayNoteModel();
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            //prepare entity
            var elevChangedPartsAssayNote = model.ToEntity<elev_changed_parts_assay_note>();


            //save
            elevChangedPartsAssayNote.Datecreated = DateTime.UtcNow;
            elevChangedPartsAssayNote.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteService.InsertAsync(elevChangedPartsAssayNote);

            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

            
            _ = await _customerActivityService.InsertActivityAsync("AddNewELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId.ToString()) ;
            _notificationService.SuccessNotification("Added successfully");

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(id);
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            //prepare model
            var model = elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(model.ELEV_CHANGED_PARTS_ASSAY_NOTEId);
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            if (!ModelState.IsValid)
            {
                return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
            }

            elevChangedPartsAssayNote = model.ToEntity(elevChangedPartsAssayNote);
            
            elevChangedPartsAssayNote.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteService.UpdateAsync(elevChangedPartsAssayNote);

            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

            
            _ = await _customerActivityService.InsertActivityAsync("UpdateELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId.ToString());
            
            _notificationService.SuccessNotification("Updated successfully");

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(id);
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            await _elevChangedPartsAssayNoteService.DeleteAsync(elevChangedPartsAssayNote);

            _ = await _customerActivityService.InsertActivityAsync("DeleteELEV_CHANGED_PARTS_ASSAY_NOTE",elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId.ToString());
            
            _notificationService.SuccessNotification("Deleted successfully");
            return RedirectToAction("List");
        }

        #endregion

        #region ElevChangedPartsAssayNoteDetail

        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetails(ElevChangedPartsAssayNoteDetailSearchModel searchModel)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(searchModel.ELEV_CHANGED_PARTS_ASSAY_NOTEId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");
            //prepare model
            
            var model = new ElevChangedPartsAssayNoteDetailListModel();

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
            model.ELEV_CHANGED_PARTS_ASSAY_NOTEId = elevChangedPartsAssayNoteId;
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailCreatePopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(model.ELEV_CHANGED_PARTS_ASSAY_NOTEId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            if (!ModelState.IsValid)
            {
                return View(model);
            }

            //fill entity from model
            var elevChangedPartsAssayNoteDetail = model.ToEntity<elev_changed_parts_assay_note_detail>();
            elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTEId = elevChangedPartsAssayNote.ELEV_CHANGED_PARTS_ASSAY_NOTEId;
            
            elevChangedPartsAssayNoteDetail.Datecreated = DateTime.UtcNow;
            elevChangedPartsAssayNoteDetail.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteDetailService.InsertAsync(elevChangedPartsAssayNoteDetail);

            //locales
            await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);

            _ = await _customerActivityService.InsertActivityAsync("Addnewelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTE_DETAILId.ToString());
            _notificationService.SuccessNotification("Added successfully");

            return RedirectToAction("Edit", new { id = model.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
        }
        
        //edit
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(int id)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetByIdAsync(id)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id", nameof(id));
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTEId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");
            //prepare model
            var model = elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>();
            
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Select option", Value="-1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="Yes", Value="1"});
            model.AvailableActiveOptions.Add(new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem(){Text="No", Value="0"});
            

            return View(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetByIdAsync(model.ELEV_CHANGED_PARTS_ASSAY_NOTE_DETAILId)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id");
            //try to get a ELEV_CHANGED_PARTS_ASSAY_NOTE with the specified id
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetByIdAsync(elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTEId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            if (!ModelState.IsValid)
            {
                return View(model);
            }

            elevChangedPartsAssayNoteDetail = model.ToEntity(elevChangedPartsAssayNoteDetail);
            
            elevChangedPartsAssayNoteDetail.Dateupdated = DateTime.UtcNow;
            await _elevChangedPartsAssayNoteDetailService.UpdateAsync(elevChangedPartsAssayNoteDetail);

            //locales
            await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);
            
            _ = await _customerActivityService.InsertActivityAsync("Editelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTE_DETAILId.ToString());
            
            _notificationService.SuccessNotification("Updated successfully");

            return RedirectToAction("Edit", new { id = model.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
        }
        
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailDelete(int id)
        {
            //try to get a elev_changed_parts_assay_note_detail with the specified id
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetByIdAsync(id)
                ?? throw new ArgumentException("No elev_changed_parts_assay_note_detail found with the specified id", nameof(id));

            await _elevChangedPartsAssayNoteDetailService.DeleteAsync(elevChangedPartsAssayNoteDetail);

            _ = await _customerActivityService.InsertActivityAsync("Deleteelevchangedpartsassaynotedetail",elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTE_DETAILId.ToString());
            _notificationService.SuccessNotification("Deleted successfully");
            return RedirectToAction("Edit", new { id = elevChangedPartsAssayNoteDetail.ELEV_CHANGED_PARTS_ASSAY_NOTEId });
        }

        #endregion
    }
}
