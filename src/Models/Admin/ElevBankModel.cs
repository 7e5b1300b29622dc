/*
 * Admin form model for a bank entry. It holds the name, description, account name, account number
 * and IBAN, plus the owning corporate as an id with its display name and dropdown options. Locales
 * holds per-language copies of the name and description.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevBankModel : BaseNopEntityModel, ILocalizedModel<ElevBankLocalizedModel>
    {
        #region Ctor
        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_bank.AccountName")]
        public string AccountName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_bank.AccountNumber")]
        public string AccountNumber { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_bank.Iban")]
        public string Iban { get; set; }
        /// <summary>
        /// CorporateId and CorporateName share the same CorporateName resource key, so both show
        /// the same label.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CorporateName")]
        public int CorporateId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CorporateName")]
        public string CorporateName { get; set; }
        /// <summary>
        /// This class has no constructor, so AvailableCorporates and Locales stay null until the
        /// code building the model sets them.
        /// </summary>
        public IList<SelectListItem> AvailableCorporates { get; set; }

        public IList<ElevBankLocalizedModel> Locales { get; set; }
        #endregion
    }
}
