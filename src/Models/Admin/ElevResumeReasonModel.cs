/*
 * Carries a resume reason between the admin pages and the plugin. ElevResumeReasonModel holds the
 * name and description in the default language. It also holds one ElevResumeReasonLocalizedModel
 * for each language, matched by LanguageId, and both records use the same display label keys.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevResumeReasonModel : BaseNopEntityModel, ILocalizedModel<ElevResumeReasonLocalizedModel>
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDesription { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until the code that builds the model assigns the
        /// per-language entries.
        /// </summary>
        public IList<ElevResumeReasonLocalizedModel> Locales { get; set; }
        #endregion
    }
    public record ElevResumeReasonLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDesription { get; set; }


        #endregion
    }
}
