/*
 * Carries one external door between the admin views and the plugin. It holds the default-language
 * texts, the linked product, width and height as decimals, the chosen door type and per-language
 * copies of the texts. The door type is stored as ElevDoorTypeId. AvailableElevDoorTypes supplies
 * the dropdown options, and ElevDoorTypeName gives a readable name.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenExternalDoorModel : BaseNopEntityModel, ILocalizedModel<ElevGenExternalDoorLocalizedModel>
{
    #region Ctor

    public ElevGenExternalDoorModel()
    {
        // Both lists start empty so views can iterate them before options or languages are filled
        // in.
        AvailableElevDoorTypes = new List<SelectListItem>();
        Locales = new List<ElevGenExternalDoorLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_door.BuildOf")]
    public string BuildOf { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Width")]
    public decimal Width { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Height")]
    public decimal Height { get; set; }

    /// <summary>
    /// Value of the option selected from AvailableElevDoorTypes; it stays 0 when nothing was bound.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_door.ElevDoorTypeId")]
    public int ElevDoorTypeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_door.ElevDoorTypeId")]
    public string ElevDoorTypeName { get; set; }

    public IList<SelectListItem> AvailableElevDoorTypes { get; set; }

    public IList<ElevGenExternalDoorLocalizedModel> Locales { get; set; }

    #endregion
}
