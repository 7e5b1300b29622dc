/*
 * Carries one language's Name, Description and Body for a preparation-work entry, plus an empty
 * search model that has only the paging and grid settings of its base.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevArtPreparationWorkLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        /// <summary>
        /// This label key differs from the one the Description fields of the other models use.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
        public string Body { get; set; }
    }

    public partial record ElevArtPreparationWorkSearchModel : BaseSearchModel
    {
    }
}
