/*
 * Admin form model for a build type, with a name, a description and per-language translations of
 * both in Locales.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevBuildTypeModel : BaseNopEntityModel, ILocalizedModel<ElevBuildTypeLocalizedModel>
    {
        #region Ctor

        public ElevBuildTypeModel()
        {
            // Starts Locales as an empty list rather than null, so entries can be added per
            // language without a null check.
            Locales = new List<ElevBuildTypeLocalizedModel>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }

        public IList<ElevBuildTypeLocalizedModel> Locales { get; set; }
        #endregion
    }
}
