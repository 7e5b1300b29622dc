/*
 * Carries extra customer fields: contact numbers, employee and company flags, and department and
 * manager ids. Ids bind as ints and flags as bools, and AvailableManagers supplies the choices for
 * EmployeeManagerId.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    #region Properties
    public partial record ElevCustomerExtentionModel : BaseNopEntityModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract.CustomerIdentity")]
        public int CustomerID { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.CustomerMobile")]
        public string CustomerMobile { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.CustomerLandLine")]
        public string CustomerLandLine { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.EmployeeID")]
        public int EmployeeID { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.IsEmployee")]
        public bool IsEmployee { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.IsCompany")]
        public bool IsCompany { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_contract.DepartmentID")]
        public int DepartmentId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.EmployeeManagerId")]
        public int EmployeeManagerId { get; set; }
        public IList<SelectListItem>  AvailableManagers { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.IsUser")]
        public int IsUser { get; set; }

        /// <summary>
        /// Whether the customer has a manager
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerExtension.ManagerId")]
        public bool ManagerId { get; set; }
    }    
    #endregion
}
