/*
 * Holds one language's translated name and full description for a machine room site on the admin
 * form.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevMachineRoomSiteLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies the language these values belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string FullDescription { get; set; }
    }
}
