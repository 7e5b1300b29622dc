/*
 * Admin edit model for a changed-parts assay. It holds a title, invoice number, approval flag,
 * elevator number, assay and expiry dates, customer name and region. A required status report and
 * an optional corporate each come with an id, display name and dropdown options. It also carries
 * per-language Locales and an embedded detail search model for listing the assay's lines.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevChangedPartsAssayModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayLocalizedModel>
    {
        #region Ctor

        public ElevChangedPartsAssayModel()
        {
            // The constructor creates every list and the nested search model, so none of them is
            // null on a new instance.
            AvailableStatusReports = new List<SelectListItem>();
            AvailableCorporates = new List<SelectListItem>();
            Locales = new List<ElevChangedPartsAssayLocalizedModel>();
            // The nested model's ElevChangedPartsAssayId starts at 0 until it is set to this
            // assay's Id.
            ElevChangedPartsAssayDetailSearchModel = new ElevChangedPartsAssayDetailSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }
        /// <summary>
        /// InvoiceNum is labeled with the DismissalNoticeNum resource key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.DismissalNoticeNum")]
        public string InvoiceNum { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CustomerApproved")]
        public bool CustomerApproved { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.ElevatorNum")]
        public string ElevatorNum { get; set; }
        /// <summary>
        /// AssayDate and ExpireDate are non-nullable, so they hold DateTime.MinValue until
        /// assigned.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.AssayDate")]
        public DateTime AssayDate { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.ExpireDate")]
        public DateTime ExpireDate { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.ElevStatusReportId")]
        public int ElevStatusReportId { get; set; }
        /// <summary>
        /// StatusReportName and CorporateName hold display text for the chosen ids and have no
        /// labels of their own.
        /// </summary>
        public string StatusReportName { get; set; }
        public IList<SelectListItem> AvailableStatusReports { get; set; }
        /// <summary>
        /// Unlike ElevStatusReportId, CorporateId is nullable, so an assay can have no corporate.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CorporateId")]
        public int? CorporateId { get; set; }
        public string CorporateName { get; set; }
        public IList<SelectListItem> AvailableCorporates { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CustomerName")]
        public string CustomerName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Region")]
        public string Region { get; set; }

        public IList<ElevChangedPartsAssayLocalizedModel> Locales { get; set; }

        public ElevChangedPartsAssayDetailSearchModel ElevChangedPartsAssayDetailSearchModel { get; set; }

        #endregion
    }
}
