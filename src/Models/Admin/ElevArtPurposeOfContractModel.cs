/*
 * Defines the admin grid page, the edit form, the per-language values and the list filter for
 * purpose-of-contract records. The form holds default-language text and a Locales list with one
 * localized entry per language, each tied to it by LanguageId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevArtPurposeOfContractListModel : BasePagedListModel<ElevArtPurposeOfContractModel>
    {
    }

    public partial record ElevArtPurposeOfContractModel : BaseNopEntityModel, ILocalizedModel<ElevArtPurposeOfContractLocalizedModel>
    {

        /// <summary>
        /// Labels are looked up by the resource key in the attribute, so several models share the
        /// same Name label text.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// No constructor sets this list, so it stays null until the code that builds the model
        /// assigns it.
        /// </summary>
        public IList<ElevArtPurposeOfContractLocalizedModel> Locales { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }
    }

    public partial record ElevArtPurposeOfContractLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies which language the Name, Description and Body in this entry belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }
    }

    public partial record ElevArtPurposeOfContractSearchModel : BaseSearchModel
    {
    }
}
