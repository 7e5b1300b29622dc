/*
 * Holds one contract condition for editing and for the conditions grid under a contract: its text,
 * its sort position and its per-language texts.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceContractCondition model
/// </summary>
public partial record ElevMaintenanceContractConditionModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractConditionLocalizedModel>
{
    /// <summary>
    /// Links the condition to its contract; it has no resource label and defaults to 0.
    /// </summary>
    public int ElevMaintenanceContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContractCondition.Condition")]
    public string Condition { get; set; }

    /// <summary>
    /// The label is looked up under a core resource key rather than a plugin key.
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    public IList<ElevMaintenanceContractConditionLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceContractConditionLocalizedModel>();
}

public partial record ElevMaintenanceContractConditionLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContractCondition.Condition")]
    public string Condition { get; set; }
}
