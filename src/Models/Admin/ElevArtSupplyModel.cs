/*
 * Defines the admin grid page, edit form, per-language values and list filter for supply records.
 * The form pairs default-language text with a Locales list. It adds a supply period, start and end
 * dates, a finished flag, and installation and warranty fields. The search model adds the
 * finished-state choice, a creation date range and free text to the paging settings of its base.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevArtSupplyListModel : BasePagedListModel<ElevArtSupplyModel>
    {
    }

    public partial record ElevArtSupplyModel : BaseNopEntityModel, ILocalizedModel<ElevArtSupplyLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Starting with an empty list lets per-language entries be added without a null check.
        /// </summary>
        public ElevArtSupplyModel()
        {
            Locales = new List<ElevArtSupplyLocalizedModel>();
        }

        #endregion

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        public IList<ElevArtSupplyLocalizedModel> Locales { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }

        /// <summary>
        /// This is a plain int, so an empty form field fails model binding instead of giving null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SupplyPeriodDays")]
        public int SupplyPeriodDays { get; set; }

        /// <summary>
        /// The label reuses the quote end-date key, and the start date below likewise reuses the
        /// quote start-date key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteEndDate")]
        public DateTime? SupplyEndDateUtc { get; set; }

        /// <summary>
        /// Its label comes from the install-finished key rather than a supply-specific one.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.InstallFinished")]
        public bool SupplyFinished { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteStartDate")]
        public DateTime? SupplyStartDateUtc { get; set; }

        /// <summary>
        /// Warranty of the supplied equipment; the due date and its text are derived on save and
        /// kept on the entity only, so an edit does not overwrite them with empty values.
        /// </summary>
        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.InstallationDate")]
        public DateTime? InstallationDate { get; set; }

        /// <summary>
        /// This is nullable, so an empty field binds to null instead of zero. The lowercase names
        /// are bound exactly as they stand.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WarrantyDuration")]
        public int? warrantyDuration { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WarrantyDurationDescriptive")]
        public string warrantyDurationDescriptive { get; set; }
    }

    public partial record ElevArtSupplyLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }
    }

    public partial record ElevArtSupplySearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        /// <summary>
        /// Holds the value of the option picked from the list below, so each option's value must
        /// parse as an int.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevArtSupplyFinished")]
        public int SearchElevArtSupplyFinishedId { get; set; }
        /// <summary>
        /// This record never sets the list, so it stays null until the code preparing the search
        /// form fills it.
        /// </summary>
        public IList<SelectListItem> AvailableElevArtSupplyFinishedOptions { get; set; }


        /// <summary>
        /// Nullable, so either end of the creation date range can be left empty on the form.
        /// </summary>
        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        public DateTime? CreatedOnFrom { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchText { get; set; }

        #endregion
    }

}
