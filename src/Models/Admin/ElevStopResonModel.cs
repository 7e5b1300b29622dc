/*
 * Edit model for a stop reason. It holds the name and full description, plus per-language copies
 * of both in Locales, as ILocalizedModel requires.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopResonModel : BaseNopEntityModel, ILocalizedModel<ElevStopResonLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Locales starts empty, so locale entries can be added without a null check.
        /// </summary>
        public ElevStopResonModel()
        {
            Locales = new List<ElevStopResonLocalizedModel>();
        }

        #endregion

        #region Properties
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDesription { get; set; }
        
        /// <summary>
        /// Holds one entry per language, and each entry mirrors Name and FullDesription.
        /// </summary>
        public IList<ElevStopResonLocalizedModel> Locales { get; set; }
    
        #endregion
    }
}
