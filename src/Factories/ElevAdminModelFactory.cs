using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevator admin model factory implementation
    /// </summary>
    public partial class ElevAdminModelFactory : IElevAdminModelFactory
    {
        /// <summary>
        /// Prepare available default items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <param name="defaultItemValue">Default item value</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task PrepareDefaultItemAsync(IList<SelectListItem> items, bool withSpecialDefaultItem,
            string defaultItemText = null, string defaultItemValue = "0")
        {
            // Every Prepare method below fills the list first and then calls this, so the default
            // entry ends up above the loaded rows instead of being pushed down by them.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Both branches of the condition name the same resource key, so the fallback text does
            // not depend on withSpecialDefaultItem.
            var resId = withSpecialDefaultItem ? "Admin.Plugin.FenriNia.Eevator.Report.Chart.Fields.ChartName" : "Admin.Plugin.FenriNia.Eevator.Report.Chart.Fields.ChartName";

            // The resource lookup runs only when the caller passed no text; an explicit text, even
            // an empty string, is kept as given.
            defaultItemText ??= await _localizationService.GetResourceAsync(resId);

            // The default entry always goes to index 0, whatever withSpecialDefaultItem says, so
            // every list built here starts with it. Entries already in the list move down one
            // place. It posts back defaultItemValue, "0" unless the caller passes another value.
            items.Insert(0, new SelectListItem { Text = defaultItemText, Value = defaultItemValue });
        }

        #region  General
        /// <summary>
        /// Prepare available status report items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevStatusReportAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            // A null list is rejected before any data is loaded, so nothing is fetched for a bad
            // call.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Each status row becomes one entry whose value is its ID as a string, the value the
            // form posts back.
            foreach (var pc in await _elevService.GetAllElevStatusReportAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.ElevStatus_EN).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists external door options: one entry per row, localized Name as text, and the default
        /// entry on top.
        /// </summary>
        public virtual async Task PrepareElevGenExternalDoorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenExternalDoorAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists guide and hook options in the same shape: ID as value, localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenGuidsAndHooksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenGuidsAndHooksAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists cabin options: ID as value, localized Name as text, and the default entry first.
        /// </summary>
        public virtual async Task PrepareElevGenCabinAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenCabinAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists internal plate options in the same shape as the other general part lists.
        /// </summary>
        public virtual async Task PrepareElevGenInternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenInternalPlateAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists external plate options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenExternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenExternalPlateAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists emergency and security options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenEmergencySecurityAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenEmergencySecurityAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists additional work rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevAdditionalWorkAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevAdditionalWorkAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available elevator type items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            // An empty source table still yields one entry, the default item.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevTypeAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available receipt report items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevReceiptReportsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevReceiptReportAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.ReceiptReportType, _workContext.GetWorkingLanguageAsync().Result.Id).Result,
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists elevator rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenElevatorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevGenElevatorAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available maintenance contract value items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevMaintenanceContractValueAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in _elevService.GetAllElevMaintenanceContractValueAsync().Result)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Value_EN).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available corporation items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevCorporationAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevCorporationAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available stage items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevStageAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Stages are listed in the order the service returns them. No sorting is applied here.
            foreach (var pc in await _elevService.GetAllElevStageAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Restricts stage details to those whose ElevStageId equals elevStageId.
        /// </summary>
        public virtual async Task PrepareElevStageDetailForParentElevStageAsync(IList<SelectListItem> items, int elevStageId, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var esds = await _elevService.GetAllElevStageDetailAsync();
            // All stage details are loaded, then filtered in memory by parent stage. An id with no
            // details yields a list holding only the default entry.
            foreach (var pc in esds.ToList().Where(x => x.ElevStageId == elevStageId))
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(await _elevService.GetElevStageTypeByIDAsync(pc.ElevStageTypeId), x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists every stage detail regardless of its parent stage.
        /// </summary>
        public virtual async Task PrepareElevStageDetailAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevStageDetailAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(await _elevService.GetElevStageTypeByIDAsync(pc.ElevStageTypeId), x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available resume reason items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevResumeResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Resume reasons use the localized Name as text.
            foreach (var pc in await _elevService.GetAllElevResumeReasonAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available address items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevAddressAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Core nop entities expose Id, while the plugin entities elsewhere in this class
            // expose ID.
            foreach (var pc in await _AddressService.GetAllAddressesAsync())
            {
                // Only addresses whose Company field equals this exact literal are listed. The
                // comparison is case-sensitive, and all other addresses are loaded and then
                // discarded.
                if (pc.Company == "cs")
                    items.Add(new SelectListItem
                    {
                        Value = pc.Id.ToString(),
                        Text = pc.Address1
                    });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists assay notes for changed parts: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevAssayNoteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevChangedPartsAssayNoteAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Checks whether the customer has an employee role
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <returns>True when the customer is an employee</returns>
        public bool IsEmployee(Core.Domain.Customers.Customer customer)
        {
            // This blocks on the role lookup, and the call runs once for every customer passed in
            // from the two Get...OnlyAsync methods.
            var role = _customerService.GetCustomerRolesAsync(customer).Result;

            // This is an ordinal, case-sensitive substring test over the role names. It matches
            // "Employee", "employee" and any longer name that contains it, such as "Employees".
            // One matching role is enough, and a customer with no roles is not an employee.
            return role.Any(r => r.Name.Contains("mployee"));
        }

        /// <summary>
        /// Lists employees from the fixed id set with the email as text, including any with a null
        /// email.
        /// </summary>
        public virtual async Task PrepareEmployeesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The value is the customer id and the text is the email.
            foreach (var pc in await GetEmployeesOnlyAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = pc.Email
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists non-employee customers from the fixed id set that have an email.
        /// </summary>
        public virtual async Task PrepareCustomersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {

            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await GetCustomersOnlyAsync())
            {
                // Customers without an email are skipped because the email is the only visible
                // text of an entry. PrepareEmployeesAsync has no such filter.
                if (pc.Email != null)
                    items.Add(new SelectListItem
                    {
                        Value = pc.Id.ToString(),
                        Text = pc.Email
                    });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }



        /// <summary>
        /// Returns the non-employee customers from the fixed id set, in the order the service
        /// returns them.
        /// </summary>
        public virtual async Task<IList<Core.Domain.Customers.Customer>> GetCustomersOnlyAsync()
        {
            List<Nop.Core.Domain.Customers.Customer> ret = new();

            // Only the customers with these fixed ids are considered. Ids that do not resolve are
            // simply missing from the result, and no error is raised.
            IList<Core.Domain.Customers.Customer> customers = await _customerService.GetCustomersByIdsAsync(new int[] { 3, 329, 330, 4, 6 });

            foreach (Core.Domain.Customers.Customer customer in customers)
            {
                // This split mirrors GetEmployeesOnlyAsync over the same id set, so each found
                // customer lands in exactly one of the two lists.
                if (!IsEmployee(customer))
                    ret.Add(customer);
            }
            return ret;
        }

        /// <summary>
        /// Returns the customers from the fixed id set who hold a role whose name contains
        /// "mployee".
        /// </summary>
        public virtual async Task<IList<Core.Domain.Customers.Customer>> GetEmployeesOnlyAsync()
        {
            List<Nop.Core.Domain.Customers.Customer> ret = new();

            // This id set must stay identical to the one in GetCustomersOnlyAsync, or the two
            // lists stop being complementary.
            IList<Core.Domain.Customers.Customer> customers = await _customerService.GetCustomersByIdsAsync(new int[] { 3, 329, 330, 4, 6 });

            foreach (Core.Domain.Customers.Customer customer in customers)
            {
                if (IsEmployee(customer))
                    ret.Add(customer);
            }
            return ret;
        }

        /// <summary>
        /// Prepare available quote items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevQuotesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevQuoteAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.QuoteCode).Result + " --> " + pc.QuoteObject,
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available opening items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareOpeningsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Contract article lists from here down share one shape: ID as value, localized Name
            // as text, and the default entry first.
            foreach (var pc in await _elevService.GetAllElevArtOpeningAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available introduction items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareIntroDuctionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtIntroductionAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available purpose of contract items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PreparePurposeOfContractsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtPurposeOfContractAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available supply items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareSuppliesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtSupplyAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available install items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareInstallsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtInstallAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available contract value items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareContractValuesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtContractValueAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available warranty items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareWarrentiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtWarrentyAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available maintenance items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareMaintenancesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtMaintenanceAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available preparation work items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PreparePreparationWorksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtPreparationWorkAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available general condition items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareGeneralConditionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtGeneralconditionAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available contract copy items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareContractCopiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevArtContractCopyAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists machine positions: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevMachinePositionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevMachinePositionAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists machine room sites: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevMachineRoomSiteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevMachineRoomSiteAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Maintenance contracts show their localized Name.
        /// </summary>
        public virtual async Task PrepareElevMaintenanceContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevMaintenanceContractAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevContractAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.ContractNo).Result + " --- " + _localizationService.GetLocalizedAsync(pc, x => x.ContractName).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists contract extensions by id only.
        /// </summary>
        public virtual async Task PrepareElevContractExtensionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevContractExtensionAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = null
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists operation devices: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevOperationDeviceAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevOperationDeviceAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists operation methods: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevOperationMethodAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevOperationMethodAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists the "manufacture of" rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevManufactureOfAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevManufatureOFAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevBuildTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevBuildTypeAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.BuildType, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevMachineTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevMachineTypeAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.MachineType, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stage types come from the visibility-filtered helper instead of a direct service call,
        /// so hidden types never appear.
        /// </summary>
        public virtual async Task PrepareElevStageTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Passing false keeps only stage types with IsVisisble set. The helper returns entries
            // with only Value filled, so the text is resolved below.
            var items2 = await GetElevStageListAsync(false);

            foreach (var pc in items2)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Value,
                    Text = _localizationService.GetLocalizedAsync(_elevService.GetElevStageTypeByIDAsync(int.Parse(pc.Value)).Result, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }


        /// <summary>
        /// Stop types likewise come from the filtered helper, so hidden stop types are left out.
        /// </summary>
        public virtual async Task PrepareElevStopTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Only visible stop types are listed. Their text is resolved below in the current
            // working language.
            var items2 = await GetElevStopTypeListAsync(false);

            foreach (var pc in items2)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Value,
                    Text = _localizationService.GetLocalizedAsync(_elevService.GetElevStopTypeByIDAsync(int.Parse(pc.Value)).Result, x => x.StopTypeName, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Get stage type list to add to drop down
        /// </summary>
        /// <param name="showHidden">A value indicating whether to include the hidden records</param>
        /// <returns>List of stage types</returns>
        protected virtual async Task<List<SelectListItem>> GetElevStageListAsync(bool showHidden = true)
        {
            // With showHidden true every stage type is returned, and with false only those whose
            // IsVisisble flag is set.
            var query = from c in await _elevService.GetAllElevStageTypeAsync()
                        where (showHidden || c.IsVisisble)
                        select new SelectListItem
                        {
                            // Text is left unset on purpose. Callers fill it from the localized
                            // entity.
                            Value = c.ID.ToString()
                        };

            //prepare available stage type items
            var items = await query.ToListAsync();
            return items;
        }

        /// <summary>
        /// Get stop type list to add to drop down
        /// </summary>
        /// <param name="showHidden">A value indicating whether to include the hidden records</param>
        /// <returns>List of stop types</returns>
        protected virtual async Task<List<SelectListItem>> GetElevStopTypeListAsync(bool showHidden = true)
        {
            // The same visibility rule as the stage type helper, applied to stop types.
            var query = from c in await _elevService.GetAllElevStopTypeAsync()
                        where (showHidden || c.IsVisisble)
                        select new SelectListItem
                        {
                            // Text stays unset here too. PrepareElevStopTypesAsync localizes it.
                            Value = c.ID.ToString()
                        };

            //prepare available stop type items
            var items = await query.ToListAsync();
            return items;
        }

        /// <summary>
        /// Door types are localized for the current working language.
        /// </summary>
        public virtual async Task PrepareElevDoorTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevDoorTypeAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.DoorType, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stop reasons are localized for the current working language.
        /// </summary>
        public virtual async Task PrepareElevStopResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevStopReasonAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.StopReason, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists finishing options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevFinishingAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevService.GetAllElevFinishingAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.ID.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        #endregion
    }
}
