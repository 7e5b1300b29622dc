/*
 * Admin view model for editing one maintenance record. It holds the default-language Name,
 * Description and Body, plus a list of per-language copies of those same three fields. Scheduling
 * data sits beside them: a period in months, optional start and end dates, a finished flag and a
 * default-record flag. The record derives from BaseNopEntityModel, so it also carries the entity
 * Id.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtMaintenance model
    /// </summary>
    public record ElevArtMaintenanceModel : BaseNopEntityModel, ILocalizedModel<ElevArtMaintenanceLocalizedModel>
    {

        #region Properties
        /// <summary>
        /// name
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        /// <summary>
        /// description
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Required by ILocalizedModel&lt;ElevArtMaintenanceLocalizedModel&gt;. Each entry pairs a
        /// LanguageId with that language's Name, Description and Body. It has no initializer, so it
        /// stays null until the code building the model fills it.
        /// </summary>
        public IList<ElevArtMaintenanceLocalizedModel> Locales { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }

        /// <summary>
        /// A plain bool, so a form that leaves it out binds to false.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        /// <summary>
        /// DefaultRecord;
        /// </summary>
        public bool DefaultRecord { get; set; }

        /// <summary>
        /// No range or required attribute is applied, so zero or a negative number binds without a
        /// validation error.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.MaintenancePeriodDays")]
        /// <summary>
        /// Months
        /// </summary>
        public int MaintenanceMonths { get; set; }

        /// <summary>
        /// Nullable, so a blank date field binds to null rather than DateTime.MinValue.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.MaintenanceEndDateUtc")]
        /// <summary>
        /// End
        /// </summary>
        public DateTime? MaintenanceEndDateUtc { get; set; }

        /// <summary>
        /// Shares its resource key with the finished filter on ElevArtMaintenanceSearchModel.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevArtMaintenanceFinished")]
        /// <summary>
        /// finished
        /// </summary>
        public bool MaintenanceFinished { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.MaintenanceStartDateUtc")]
        /// <summary>
        /// start
        /// </summary>
        public DateTime? MaintenanceStartDateUtc { get; set; }

        /// <summary>
        /// Whether the edit page was opened from the admin tour
        /// </summary>
        public bool ShowTour { get; set; }
        #endregion
    }
}
