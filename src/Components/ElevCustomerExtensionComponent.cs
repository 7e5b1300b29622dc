/*
 * Renders the admin customer-details widget that carries the edited customer's extension id,
 * employee flag and manager selection. When the widget data is not an entity model, it renders a
 * different view instead, whose model is the acting user's impersonated-customer-id attribute
 * string. Otherwise it loads the customer by the model's id and reads the extension values from
 * generic attributes. A manager drop-down is built from the employee list the admin model factory
 * supplies, but only for acting users flagged as salesman or manager, or flagged as T-user while
 * also admin. A missing customer sends a null model to the view.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Components;
using Nop.Web.Framework.Models;
using Nop.Services.Localization;
using Nop.Services.Common;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    /// <summary>
    /// Represents the view component to add extension fields to the customer details
    /// </summary>
    [ViewComponent(Name = "admin_customer_add_id_empid_isemployye_managerid_view_component_name")]
    public partial class ElevCustomerExtensionComponent : NopViewComponent
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// All five services arrive through dependency injection and are only read by InvokeAsync,
        /// so the component holds no other state.
        /// </summary>
        public ElevCustomerExtensionComponent(ICustomerService customerService,
                                              IElevAdminModelFactory elevAdminModelFactory,
                                              IGenericAttributeService genericAttributeService,
                                              ILocalizationService localizationService,
                                              IWorkContext workContext)
        {
            _customerService = customerService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoke view component
        /// </summary>
        /// <param name="widgetZone">Widget zone name</param>
        /// <param name="additionalData">Additional parameters</param>
        /// <returns>View component result</returns>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            // A null or non-entity payload yields null here and takes the impersonation branch
            // below.
            var model = additionalData as BaseNopEntityModel;

            if (model == null)
            {
                // The attribute is read from the acting user, not from the edited customer, and
                // the view receives it as a plain string that may be null.
                var EmpOrManagerOrId = await _genericAttributeService.GetAttributeAsync<string>(await _workContext.GetCurrentCustomerAsync(), NopCustomerDefaults.ImpersonatedCustomerIdAttribute);

                return View(ElevConstants.AdminAddIdEmpIdIsEmployeeManagerIdViewName, EmpOrManagerOrId);
            }

            // If no customer has this id, extentionModel stays null and the main view is rendered
            // with a null model.
            var customer = await _customerService.GetCustomerByIdAsync(model.Id);

            ElevCustomerExtentionModel extentionModel = null;

            if (customer != null)
            {
                // The list is created up front, so the view gets an empty, non-null list even when
                // the permission check below fails.
                extentionModel = new ElevCustomerExtentionModel { AvailableManagers = new List<SelectListItem>() };
                extentionModel.Id = model.Id;
                extentionModel.CustomerID = await _genericAttributeService.GetAttributeAsync<int>(customer, EevatorDefaults.CustomerIDAttribute);

                var employeesAvailable = await _elevAdminModelFactory.GetEmployeesOnlyAsync();

                // Each of these four lookups fetches the current customer again, and each int flag
                // counts only when the stored value is exactly 1.
                var isTUser = await _genericAttributeService.GetAttributeAsync<int>(await _workContext.GetCurrentCustomerAsync(), ElevConstants.CurrentCustomerIsTuser);
                var isAdmin = await _customerService.IsAdminAsync(await _workContext.GetCurrentCustomerAsync());
                var isSalesman = await _genericAttributeService.GetAttributeAsync<int>(await _workContext.GetCurrentCustomerAsync(), ElevConstants.CurrentCustomerIsEmployed);
                var isManager = await _genericAttributeService.GetAttributeAsync<int>(await _workContext.GetCurrentCustomerAsync(), ElevConstants.CurrentCustomerIsManager);

                if (isSalesman == 1 || isManager == 1 || (isTUser == 1 && isAdmin == true))
                {
                    foreach (var s in employeesAvailable)
                    {
                        // Employees without a usable extension id fall back to their entity id.
                        // For example, an employee with Id 42 whose attribute is "0" gets Value
                        // "42", while one storing "E7" with a non-empty full name gets "E7". An
                        // empty full name also forces the entity id.
                        string salesmanExtensionId = await _genericAttributeService.GetAttributeAsync<string>(s, EevatorDefaults.CustomerIDAttribute);
                        string fullName = await _customerService.GetCustomerFullNameAsync(s);

                        // Selection is matched by full name, not by id, so every employee whose
                        // name equals the edited customer's is marked selected. The edited
                        // customer's name is fetched again for each employee.
                        extentionModel.AvailableManagers.Add(new SelectListItem
                        {
                            Value = (salesmanExtensionId == null || salesmanExtensionId == string.Empty ||
                            salesmanExtensionId == "0" ||
                            string.IsNullOrEmpty(fullName) == true) ? s.Id.ToString() : salesmanExtensionId.ToString(),
                            Text = fullName,
                            Selected = (await _customerService.GetCustomerFullNameAsync(customer) == fullName),
                        });
                    }

                    // The "None" entry, with value "0", is put first and is flagged selected
                    // regardless of any name match above.
                    var listCategory = new SelectListItem();
                    listCategory.Value = "0";
                    listCategory.Text = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.Fields.None");
                    listCategory.Selected = true;
                    extentionModel.AvailableManagers.Insert(0, listCategory);
                }

                // A missing attribute becomes "0", and only the exact string "1" gives true, so
                // "0", "true" or any other text reads as false.
                string isEmployeeStr = ((await _genericAttributeService.GetAttributeAsync<string>(customer, EevatorDefaults.CustomerIsEmployeeAttribute)) ?? "0");
                extentionModel.IsEmployee = isEmployeeStr == "0" ? false : isEmployeeStr == "1" ? true : false;
                extentionModel.IsUser = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.IsTUserViewProducts);
                string managerId = ((await _genericAttributeService.GetAttributeAsync<string>(customer, EevatorDefaults.CustomerManagerIdAttribute)) ?? "0");
                // ManagerId only records whether some value other than "0" is stored. The next
                // line reads the same attribute as an int to get the actual manager id.
                extentionModel.ManagerId = managerId == "0" ? false : true;
                extentionModel.EmployeeManagerId = await _genericAttributeService.GetAttributeAsync<int>(customer, EevatorDefaults.CustomerManagerIdAttribute);
            }

            return View(ElevConstants.AdminAddIdEmpIdIsEmployeeManagerIdView, extentionModel);
        }

        #endregion
    }
}
