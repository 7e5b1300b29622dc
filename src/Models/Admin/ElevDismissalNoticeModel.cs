/*
 * Carries one dismissal notice between the admin pages and their form posts: its number, dates,
 * payment flags, money totals, the people and department involved, and the corporation, contract
 * and elevator it is tied to. Selections are held as int ids, and parallel option lists supply the
 * choices a dropdown can offer. Title and TotalWithTaxWritten also exist per language in Locales,
 * through the ILocalizedModel contract. A nested search model is carried for the notice's detail
 * rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevDismissalNoticeModel : BaseNopEntityModel, ILocalizedModel<ElevDismissalNoticeLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Creates all nine option lists, Locales and the detail search model up front, so code
        /// that adds items, or a view that loops over them, works on a fresh instance without null
        /// checks. The ids stay 0 until they are set or bound.
        /// </summary>
        public ElevDismissalNoticeModel()
        {
            AvailableCorporates = new List<SelectListItem>();
            AvailableFromDeparments = new List<SelectListItem>();
            AvailableNoticeRequester = new List<SelectListItem>();
            AvailableManagerOfNoticeRequester = new List<SelectListItem>();
            AvailableAccountsDepartmentRepresentative = new List<SelectListItem>();
            AvailableAccountsDepartmentReviewer = new List<SelectListItem>();
            AvailableRecipient = new List<SelectListItem>();
            AvailableContract = new List<SelectListItem>();
            AvailableElevGenElevator = new List<SelectListItem>();
            Locales = new List<ElevDismissalNoticeLocalizedModel>();
            ElevDismissalNoticeDetailSearchModel = new ElevDismissalNoticeDetailSearchModel();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Title and TotalWithTaxWritten are repeated in every Locales entry, so each can hold a
        /// separate text per LanguageId besides the value here.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.DismissalNoticeNum")]
        public string DismissalNoticeNum { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.ElevatorNum")]
        public string ElevatorNum { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.RequestDateUtc")]
        public DateTime? NoticeDate { get; set; }

        /// <summary>
        /// When the create form was posted, and the current date and time offered as defaults for
        /// attendance and exit on the form; none of these is stored on the notice.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
        public DateTime? CurAttendanceDate { get; set; }
        public DateTime? CurAttendanceTime { get; set; }
        public DateTime? CurExitDate { get; set; }
        public DateTime? CurExitTime { get; set; }

        /// <summary>
        /// Two independent flags: both can be true or both false, since nothing in the model ties
        /// one to the other.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.IsCash")]
        public bool IsCash { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.IsCheck")]
        public bool IsCheck { get; set; }

        /// <summary>
        /// The three amounts are plain settable decimals. The model does not compute TotalWithTax
        /// from SumWithoutTax and Tax, so whatever fills them must keep them consistent.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.SumWithoutTax")]
        public decimal SumWithoutTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Tax")]
        public decimal Tax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.TotalWithTax")]
        public decimal TotalWithTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.TotalWithTaxWritten")]
        public string TotalWithTaxWritten { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.TotalForAccount")]
        public string TotalForAccount { get; set; }

        /// <summary>
        /// The bool, the department id and the name form one group. FromMaintenanceDeparment and
        /// FromMaintenanceDeparmentId share one display label, and DeparmentName carries the
        /// department as text.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.FromMaintenanceDeparment")]
        public bool FromMaintenanceDeparment { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.DepartmentName")]
        public string DeparmentName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.FromMaintenanceDeparment")]
        public int FromMaintenanceDeparmentId { get; set; }

        /// <summary>
        /// As with the corporation fields below, an int id and a string name share one label. All
        /// these ids are ints, so an unselected or unposted value binds as 0 rather than null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.NoticeRequesterId")]
        public int NoticeRequesterId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.NoticeRequesterId")]
        public string NoticeRequesterName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.ManagerOfNoticeRequesterId")]
        public int ManagerOfNoticeRequesterId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.AccountsDepartmentRepresentativeId")]
        public int AccountsDepartmentRepresentativeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.AccountsDepartmentReviewerId")]
        public int AccountsDepartmentReviewerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.RecipientId")]
        public int RecipientId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.ContractId")]
        public int ContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.ElevGenElevatorId")]
        public int ElevGenElevatorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CorporateName")]
        public int CorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CorporateName")]
        public string CorporateName { get; set; }

        /// <summary>
        /// Dropdown options whose names mirror the id properties above. Each starts empty from the
        /// constructor, and nothing here links a list to the id it offers values for.
        /// </summary>
        public IList<SelectListItem> AvailableCorporates { get; set; }

        public IList<SelectListItem> AvailableFromDeparments { get; set; }

        public IList<SelectListItem> AvailableNoticeRequester { get; set; }

        public IList<SelectListItem> AvailableManagerOfNoticeRequester { get; set; }

        public IList<SelectListItem> AvailableAccountsDepartmentRepresentative { get; set; }

        public IList<SelectListItem> AvailableAccountsDepartmentReviewer { get; set; }

        public IList<SelectListItem> AvailableRecipient { get; set; }

        public IList<SelectListItem> AvailableContract { get; set; }

        public IList<SelectListItem> AvailableElevGenElevator { get; set; }

        /// <summary>
        /// One entry per language, matched by LanguageId; it is empty until filled.
        /// </summary>
        public IList<ElevDismissalNoticeLocalizedModel> Locales { get; set; }

        /// <summary>
        /// Created in the constructor, so the detail rows' search settings exist on every new
        /// notice model.
        /// </summary>
        public ElevDismissalNoticeDetailSearchModel ElevDismissalNoticeDetailSearchModel { get; set; }

        #endregion
    }

    /// <summary>
    /// Per-language copy of the notice's two text fields. It has no Id of its own, only the
    /// LanguageId it belongs to.
    /// </summary>
    public record ElevDismissalNoticeLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.TotalWithTaxWritten")]
        public string TotalWithTaxWritten { get; set; }
        #endregion
    }
}
