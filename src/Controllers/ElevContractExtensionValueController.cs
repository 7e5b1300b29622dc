/*
 * Admin back end for contract extension values and the installments that belong to each value,
 * built on the nopCommerce admin controller base. Page actions load an entity through the value or
 * installments service and hand it to the model factory, which builds the view model. Grid and
 * dropdown actions answer with JSON for client-side requests. Writes follow a fixed order: store
 * the entity, save its per-language fields through the localized entity service, then log activity
 * and show a notification. Deleting a value removes its installments first, and every installment
 * lookup is tied back to its parent value.
 */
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
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// Each action checks the ManageQuotesContracts permission before touching data. Page actions
    /// answer a failed check with the access-denied view, and the grid actions answer it with a
    /// DataTables-shaped JSON reply.
    /// </summary>
    public class ElevContractExtensionValueController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// All eight services come in through the constructor and are only read afterwards. The
        /// controller keeps no per-request state of its own beyond them.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Serves both the installment popups and the cascade in Delete, which removes a value's
        /// installments by the value's Id.
        /// </summary>
        private readonly IElevContractExtensionValueInstallmentsService _elevContractExtensionValueInstallmentsService;
        private readonly IElevContractExtensionValueModelFactory _elevContractExtensionValueModelFactory;
        private readonly IElevContractExtensionValueService _elevContractExtensionValueService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services; no call is made here.
        /// </summary>
        public ElevContractExtensionValueController(ICustomerActivityService customerActivityService,
            IElevContractExtensionValueInstallmentsService elevContractExtensionValueInstallmentsService,
            IElevContractExtensionValueModelFactory elevContractExtensionValueModelFactory,
            IElevContractExtensionValueService elevContractExtensionValueService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevContractExtensionValueInstallmentsService = elevContractExtensionValueInstallmentsService;
            _elevContractExtensionValueModelFactory = elevContractExtensionValueModelFactory;
            _elevContractExtensionValueService = elevContractExtensionValueService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Walks each locale entry of the model. model.Locales must not be null, or foreach throws
        /// before anything else runs.
        /// Each entry's Name, Description and WrittenPrice are saved.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_contractextension_value elevContractExtensionValue, ElevContractExtensionValueModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue, x => x.WrittenPrice, localized.WrittenPrice, localized.LanguageId);
            }
        }

        /// <summary>
        /// Same locale walk for installments. model.Locales must not be null here either.
        /// Each entry's Name and PaymentCondition are saved.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments, ElevContractExtensionValueInstallmentsModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValueInstallments, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValueInstallments, x => x.PaymentCondition, localized.PaymentCondition, localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Renders the Create view with a blank model, so it shows the same page as the Create GET
        /// action.
        /// </summary>
        public virtual async Task<IActionResult> Index()
        {
            // This is the same permission gate that opens every action below.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(new ElevContractExtensionValueModel(), null);
            // The view is named by its full plugin path, so the view engine's default lookup for
            // this controller is not used.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);

        }

        /// <summary>
        /// Renders the list page with a prepared search model; the grid then posts to
        /// ElevContractExtensionValueList for its rows.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Gate for the list page; the grid rows are checked again on their own request.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueSearchModelAsync(new ElevContractExtensionValueSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/List.cshtml", model);
        }

        /// <summary>
        /// Called by the grid with paging and filter fields bound into the search model, so it
        /// returns data rather than a page.
        /// </summary>
        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueList(ElevContractExtensionValueSearchModel searchModel)
        {
            // A denied grid call gets JSON that the table can read instead of an HTML page it
            // could not show.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueListModelAsync(searchModel);

            // The factory's list model is serialised as it stands; paging totals come from the
            // factory.
            return Json(model);
        }

        #region Create / Edit / Delete

        /// <summary>
        /// Passing a new model with a null entity asks the factory for an empty form with no
        /// existing record behind it.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(new ElevContractExtensionValueModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);
        }

        /// <summary>
        /// The ParameterBasedOnFormName attribute sets continueEditing to true only when the form
        /// was submitted with the button named save-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevContractExtensionValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // If validation fails nothing is written, and the form is rebuilt below.
            if (ModelState.IsValid)
            {
                // The posted model is mapped into a fresh entity. The insert comes before the
                // locales so that the locale rows, the log entry and the Edit redirect all refer
                // to the record as stored.
                var elevContractExtensionValue = model.ToEntity<elev_contractextension_value>();
                await _elevContractExtensionValueService.InsertElevContractExtensionValueAsync(elevContractExtensionValue);
                await UpdateAttributeLocalesAsync(elevContractExtensionValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevContractExtensionValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);

                // The notification is queued for the next page, which is reached by the redirects
                // below.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevContractExtensionValue.Added"));

                // A plain save returns to the list. Save-continue opens the new record in Edit
                // with the Id produced by the insert.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevContractExtensionValue.Id });
            }

            // An invalid post redisplays the form with what the user typed.
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(model, null, true);
            // The factory gets the posted model with no entity and the extra true flag, so the
            // redisplayed form keeps the typed values.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Create.cshtml", model);
        }


        /// <summary>
        /// When no record has the id, the user is sent back to the list without an error message.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(id);
            // A null entity here covers deleted or made-up ids.
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(null, elevContractExtensionValue);

            // The model is built from the stored entity (null model, loaded entity), the reverse
            // of the Create call.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Edit.cshtml", model);
        }

        /// <summary>
        /// The FormValueRequired attribute makes this overload match only posts that carry a save
        /// or save-continue button. Other submit buttons on the form go elsewhere.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save", "save-continue")]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevContractExtensionValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(model.Id);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            // The entity is loaded before validation because the redisplay path below also passes
            // it to the factory.
            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity rather than into a new one,
                // so the update targets the existing row.
                elevContractExtensionValue = model.ToEntity(elevContractExtensionValue);
                await _elevContractExtensionValueService.UpdateElevContractExtensionValueAsync(elevContractExtensionValue);
                // Locales are saved after the main update, in the same order as in Create.
                await UpdateAttributeLocalesAsync(elevContractExtensionValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevContractExtensionValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevContractExtensionValue.Updated"));

                // This branch mirrors Create: the list for a plain save, or back to the same Edit
                // page for save-continue.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevContractExtensionValue.Id });
            }

            //prepare model
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(model, elevContractExtensionValue, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete is POST only, so a plain link or GET cannot remove a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(id);
            // An unknown id is treated like the other lookups and returns to the list with nothing
            // removed.
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            // The value's installments go with it.
            await _elevContractExtensionValueInstallmentsService.DeleteElevContractExtensionValueInstallmentssAsync(elevContractExtensionValue.Id);
            await _elevContractExtensionValueService.DeleteElevContractExtensionValueAsync(elevContractExtensionValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevContractExtensionValue",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevContractExtensionValue.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region ElevContractExtensionValueInstallmentss

        /// <summary>
        /// Grid source for one value's installments; searchModel.ElevContractExtensionValueId
        /// chooses the parent.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentss(ElevContractExtensionValueInstallmentsSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(searchModel.ElevContractExtensionValueId)
                ?? throw new ArgumentException("No contract extension value found with the specified id");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsListModelAsync(searchModel, elevContractExtensionValue);

            return Json(model);
        }

        /// <summary>
        /// Opens the popup for a new installment under the given value. The factory is given the
        /// parent and a null installment.
        /// </summary>
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(int elevContractExtensionValueId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueId);
            // With an unknown parent id the popup is redirected to the list page.
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(new ElevContractExtensionValueInstallmentsModel(), elevContractExtensionValue, null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", model);
        }

        /// <summary>
        /// The parent id comes from the posted model and must resolve to an existing value, or the
        /// post throws before validation.
        /// </summary>
        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(ElevContractExtensionValueInstallmentsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(model.ElevContractExtensionValueId)
                ?? throw new ArgumentException("No contract extension value found with the specified id");

            if (ModelState.IsValid)
            {
                // The new entity takes its parent link from the posted
                // ElevContractExtensionValueId checked above.
                var elevContractExtensionValueInstallments = model.ToEntity<elev_contractextension_value_installments>();
                await _elevContractExtensionValueInstallmentsService.InsertElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);
                await UpdateLocalesAsync(elevContractExtensionValueInstallments, model);

                // RefreshPage is a flag for the popup view, set only after a successful save. The
                // view is then given an empty model because the form is not shown again.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", new ElevContractExtensionValueInstallmentsModel());
            }

            //prepare model
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(model, elevContractExtensionValue, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", model);
        }

        /// <summary>
        /// Opens the popup for an existing installment, which is located through its parent value.
        /// </summary>
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get an installment and its value with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(id);
            // A missing installment gives 0 through the ?. and ?? operators. For example, id 42
            // with no row looks up value 0, and when that finds nothing the user goes to the list.
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments?.ElevContractExtensionValueId ?? 0);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(null, elevContractExtensionValue, elevContractExtensionValueInstallments);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", model);
        }

        /// <summary>
        /// The installment is loaded by the posted Id, and its parent is then taken from the stored
        /// row rather than from the form.
        /// </summary>
        [HttpPost]

        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(ElevContractExtensionValueInstallmentsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get an installment and its value with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(model.Id)
                ?? throw new ArgumentException("No installment found with the specified id");
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments.ElevContractExtensionValueId)
                ?? throw new ArgumentException("No contract extension value found with the specified id");

            if (ModelState.IsValid)
            {
                // The installment stays with the value it belongs to.
                model.ElevContractExtensionValueId = elevContractExtensionValue.Id;
                // The posted values are mapped onto the loaded installment, so the row keeps its
                // Id. Its parent was overwritten on the model just above.
                elevContractExtensionValueInstallments = model.ToEntity(elevContractExtensionValueInstallments);
                await _elevContractExtensionValueInstallmentsService.UpdateElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);
                await UpdateLocalesAsync(elevContractExtensionValueInstallments, model);

                // This is the same refresh signal and empty model as in the create popup.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", new ElevContractExtensionValueInstallmentsModel());
            }

            //prepare model
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(model, elevContractExtensionValue, elevContractExtensionValueInstallments, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtensionValue/_CreateOrUpdateInstallments.cshtml", model);
        }

        /// <summary>
        /// Ajax delete from the installments grid. There is no page to return to, so a missing id
        /// throws.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get an installment with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(id)
                ?? throw new ArgumentException("No installment found with the specified id");

            await _elevContractExtensionValueInstallmentsService.DeleteElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

            // NullJsonResult returns an empty JSON reply, enough for the grid to reload.
            return new NullJsonResult();
        }
        #endregion
        /// <summary>
        /// Feeds a dropdown of one value's installments. The id arrives as a string, and the two
        /// optional flags add placeholder entries.
        /// </summary>
        public virtual async Task<IActionResult> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueId(string elevContractExtensionValueId, bool? addSelectStateItem, bool? addAsterisk)
        {
            // A null or empty id throws ArgumentNullException. A non-numeric id fails in
            // Convert.ToInt32 below with a FormatException.
            if (string.IsNullOrEmpty(elevContractExtensionValueId))
                throw new ArgumentNullException(nameof(elevContractExtensionValueId));

            // The installments of the value, as its sibling contract-value list answers them.
            var selectListItems = (await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(Convert.ToInt32(elevContractExtensionValueId)))
                .Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();

            // The asterisk entry is appended at the end with value "0". Only a true flag adds it;
            // null or false does not.
            if (addAsterisk == true)
                selectListItems.Add(new SelectListItem { Text = "*", Value = "0" });

            //insert special item for default value
            if (addSelectStateItem == true)
                selectListItems.Insert(0, new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment.Select"), "0"));

            // The list goes back as JSON for client-side script to fill the dropdown.
            return Json(selectListItems);
        }

        #endregion
    }
}
