/*
 * Admin form model for an ElevFinishing. It holds the default-language name and description, the
 * options input, the price and the per-language translations in Locales, and it inherits Id from
 * BaseNopEntityModel.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevFinishingModel : BaseNopEntityModel, ILocalizedModel<ElevFinishingLocalizedModel>
    {
        #region Ctor

        public ElevFinishingModel()
        {
            // Starts Locales empty rather than null, so callers can add one entry per language and
            // views can loop over it without a null check.
            Locales = new List<ElevFinishingLocalizedModel>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }

        /// <summary>
        /// The options ('|'-separated), the price, and the options as the grid summarises them.
        /// </summary>
        public string Input { get; set; } = string.Empty;
        public decimal Price { get; set; }
        /// <summary>
        /// Has no initializer, so this stays null until it is filled, unlike Input, which starts
        /// empty.
        /// </summary>
        public string FormattedInput { get; set; }

        public IList<ElevFinishingLocalizedModel> Locales { get; set; }

        #endregion
    }
}
