/*
 * Defines the admin grid page, edit form and per-language values for warranty records. The form
 * adds a machine warranty counted in years and a parts warranty counted in months. It also has
 * start and end dates and two optional finished flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevArtWarrentyListModel : BasePagedListModel<ElevArtWarrentyModel>
    {
    }

    public partial record ElevArtWarrentyModel : BaseNopEntityModel, ILocalizedModel<ElevArtWarrentyLocalizedModel>
    {

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// No constructor sets this list, so it is null until the code building the model assigns
        /// it.
        /// </summary>
        public IList<ElevArtWarrentyLocalizedModel> Locales { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }

        /// <summary>
        /// This counts years, but the next property counts months, so code combining the two must
        /// convert units.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.WarrentyOnMachineYears")]
        public int WarrentyOnMachineYears { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.WarrentyOnOtherPartsMonths")]
        public int WarrentyOnOtherPartsMonths { get; set; }

        /// <summary>
        /// Both warranty dates reuse the quote date label keys.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteStartDate")]
        public DateTime? WarrentyStartDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteEndDate")]
        public DateTime? WarrentyEndDateUtc { get; set; }

        /// <summary>
        /// This flag is nullable, so null marks a state that is neither finished nor unfinished. It
        /// has no resource key, so its generated label falls back to the property name.
        /// </summary>
        public bool? WarrentyOnMachineFinished { get; set; }

        public bool? WarrentyOnOtherPartsFinished { get; set; }

    }

    public partial record ElevArtWarrentyLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }
    }
}
