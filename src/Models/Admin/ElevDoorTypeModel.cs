/*
 * Carries one door type between the admin pages and their form posts. It holds the door type's
 * name, its description, the buyer groups it is offered to, per-language Name and FullDescription
 * entries in Locales, and a nested search model for the products tied to it. The constructor
 * creates Locales and that search model, so both exist from the start.
 */
using System.Collections.Generic;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a door types model
    /// </summary>
    public partial record ElevDoorTypeModel : BaseNopEntityModel, ILocalizedModel<ElevDoorTypeLocalizedModel>
    {
        #region Ctor

        public ElevDoorTypeModel()
        {
            Locales = new List<ElevDoorTypeLocalizedModel>();
            // The nested model's ElevDoorTypeId is not set here. It stays 0 until assigned, so it
            // does not yet point at this door type.
            ElevDoorTypeProductSearchModel = new ElevDoorTypeProductSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }

        /// <summary>
        /// The buyer groups the door type is offered to, and their label.
        /// </summary>
        public bool AvailableToPublicGroup { get; set; }
        public bool AvailableToCorporateGroup { get; set; }
        public string FormattedElevAllGroup { get; set; }

        public IList<ElevDoorTypeLocalizedModel> Locales { get; set; }

        public ElevDoorTypeProductSearchModel ElevDoorTypeProductSearchModel { get; set; }

        #endregion
    }

    public partial record ElevDoorTypeLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }

        #endregion
    }
}
