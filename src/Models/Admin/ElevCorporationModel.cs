/*
 * Carries one corporation's fields between the admin edit form and the code that loads and saves
 * it, together with per-language copies of its name and description. Through ILocalizedModel, the
 * Locales list holds ElevCorporationLocalizedModel entries, each tagged by its LanguageId.
 * CustomerId and AddressId are the ids the form binds, while CustomerName, CustomerEmail and
 * Address are text fields kept beside them, and the two Available lists hold drop-down choices.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a acorporation model
    /// </summary>
    public partial record ElevCorporationModel : BaseNopEntityModel, ILocalizedModel<ElevCorporationLocalizedModel>
    {        
        #region Ctor

        /// <summary>
        /// Starting Locales as an empty list lets localization code add per-language entries
        /// without having to create the list first.
        /// </summary>
        public ElevCorporationModel()
        {
            Locales = new List<ElevCorporationLocalizedModel>();
        }

        #endregion

        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDecription { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerRepresentative")]
        public int CustomerId { get; set; }
        
        /// <summary>
        /// CustomerName and CustomerEmail carry no display-name attribute, so any label generated
        /// for them falls back to the property name.
        /// </summary>
        public string CustomerName { get; set; }

        public string CustomerEmail { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.TaxNumber")]
        public string TaxNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CommercialRegister")]
        public string CommercialRegister { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Email")]
        public string Email { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Mobile")]
        public string Mobile { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.LandLine")]
        public string LandLine { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MailFunctionMobile")]
        public string MailFunctionMobile { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SecurityLicense")]
        public string SecurityLicense { get; set; }
                
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.AddressId")]
        public int AddressId { set; get; }
        
        public string Address { set; get; }
        public IList<SelectListItem> AvailableCustomers  { get; set; }
        public IList<SelectListItem> AvailableAddresses  { get; set; }
        
        /// <summary>
        /// Each entry holds the Name and FullDecription for one language, while the unlocalized
        /// values stay on the properties above.
        /// </summary>
        public IList<ElevCorporationLocalizedModel> Locales { get; set; }
        #endregion      
    
    }
    
    /// <summary>
    /// Represents a corporation localized model
    /// </summary>
    public partial record ElevCorporationLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Required by ILocalizedLocaleModel, LanguageId tells which language this entry's Name and
        /// FullDecription belong to.
        /// </summary>
        public int LanguageId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDecription { get; set; }
        
        #endregion
    }
}
