/*
 * Admin edit model for one record, holding its default name and description, a list of
 * translations by language, and an embedded search model for listing the products linked to it.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevGenGuidsAndHookModel : BaseNopEntityModel, ILocalizedModel<ElevGenGuidsAndHookLocalizedModel>
    {
        public ElevGenGuidsAndHookModel()
        {
            // Both members start as empty objects rather than null, so code that fills or renders
            // them needs no null check.
            Locales = new List<ElevGenGuidsAndHookLocalizedModel>();
            ElevGenGuidsAndHookProductSearchModel = new ElevGenGuidsAndHookProductSearchModel();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        public IList<ElevGenGuidsAndHookLocalizedModel> Locales { get; set; }

        public ElevGenGuidsAndHookProductSearchModel ElevGenGuidsAndHookProductSearchModel { get; set; } 
    }
}
