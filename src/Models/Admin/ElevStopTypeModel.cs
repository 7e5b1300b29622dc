/*
 * Edit model for a stop type. It holds the name and full description, their per-language copies in
 * Locales, and a nested ElevStopTypeProductSearchModel. The constructor creates both Locales and
 * the nested search model, so neither is null on a new instance.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopTypeModel : BaseNopEntityModel, ILocalizedModel<ElevStopTypeLocalizedModel>
    {
        #region Ctor

        public ElevStopTypeModel()
        {
            Locales = new List<ElevStopTypeLocalizedModel>();
            // The nested model is created here, so a view that reads its fields on a new instance
            // does not hit null.
            ElevStopTypeProductSearchModel = new ElevStopTypeProductSearchModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Language of the resource texts shown after a save
        /// </summary>
        public int LanguageId { get; set; }
        
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }
        
        /// <summary>
        /// Holds one entry per language, and each entry mirrors Name and FullDescription, as
        /// ILocalizedModel requires.
        /// </summary>
        public IList<ElevStopTypeLocalizedModel> Locales { get; set; }
        
        public ElevStopTypeProductSearchModel ElevStopTypeProductSearchModel { get; set; }
    
        #endregion
    }
}
