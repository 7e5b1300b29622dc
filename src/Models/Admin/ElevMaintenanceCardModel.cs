using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev model
/// </summary>
public record ElevMaintenanceCardModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceCardLocalizedModel>
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Description")]
    public string Description { get; set; } = null!;
    
    //contract 
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.InstallContractId")]
    public int? InstallContractId { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.MaintenanceContractId")]
    public int? MaintenanceContractId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.MaintenanceManagerId")]
    public int MaintenanceManagerId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.TechnianId")]
    public int TechnianId { get; set; }

    /// <summary>
    /// The card's customer, whom the visit e-mails address.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchCustomerId")]
    public int CustomerId { get; set; }

    public string ContractName { get; set;} = null!;
    
    // elevator param
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Elevator")]
    public int? ElevGenElevatorId { get; set; }

    /// <summary>
    /// Bound to the nullable date editor, but the property is a plain DateTime, so an empty input
    /// cannot be held as null here.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.StartDateUtc")]
    [UIHint("DateNullable")]
    public DateTime MaintenanceStartDateUtc { get; set; }
    /// <summary>
    /// Shares the start-date resource key with MaintenanceStartDateUtc and carries the date as text
    /// for display.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.StartDateUtc")]
    public string MaintenanceStartDateString { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.EndDateUtc")]
    [UIHint("DateNullable")]
    public DateTime MaintenanceEndDateUtc { get; set; }
    /// <summary>
    /// Shares the end-date resource key with MaintenanceEndDateUtc and carries the date as text for
    /// display.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.EndDateUtc")]
    public string MaintenanceEndDateString { get; set; }
    
    public string ElevatorName { get; set; } = null!;
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ElevatorNum")]
    public string ElevatorNum { get; set; } = null!;
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ElevatorNumbers")]
    public int ElevatorNumbers { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerFirstName")]
    public string CustomerFirstName { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerFamilyName")]
    public string CustomerFamilyName { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerEmail")]
    public string CustomerEmail { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public string CustomerName { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Address1")]
    public string Address1 { get; set; } = null!;

    /// <summary>
    /// The format string renders twelve decimal places in both display and edit mode, so 51.5
    /// appears as 51.500000000000.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Longitude")]
    [DataType(DataType.Text)]
    [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
    public decimal? Longitude { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Latitude")]
    [DataType(DataType.Text)]
    [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
    public decimal? Latitude { get; set; }
    
    /// <summary>
    /// Picture editor stores only the picture identifier.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.HomeInterancePicture")]
    [UIHint("Picture")]
    public int PictureId { get; set; }


    /// <summary>
    /// Three separate flags, so nothing in this model stops more than one maintenance type being
    /// set at once.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.FreeMaintenance")]
    public bool FreeMaintenanceType { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.PaidMaintenance")]
    public bool PaidMaintenanceType { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.QuickMaintenance")]
    public bool QuickMaintenanceType { get; set; }
    
    /// <summary>
    /// Option lists for the technician, manager, contract and elevator selectors, filled before the
    /// view renders.
    /// </summary>
    public IList<SelectListItem> AvailableTechnians { get; set; }
    public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
    public IList<SelectListItem> AvailableInstallContracts { get; set; }
    public IList<SelectListItem> AvailableMaintenanceContracts { get; set; }
    public IList<SelectListItem> AvailableElevGenElevators { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }



    /// <summary>
    /// Nested search model for the visits list shown on the card's page.
    /// </summary>
    public ElevMaintenanceCardVisitsSearchModel ElevMaintenanceCardVisitsSearchModel { get; set; } = new();

    /// <summary>
    /// One entry per language, matched to a language by LanguageId.
    /// </summary>
    public IList<ElevMaintenanceCardLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceCardLocalizedModel>();
    
    #endregion
}

/// <summary>
/// Per-language copy of Name and Description, so these resource keys match the parent card model's.
/// </summary>
public record ElevMaintenanceCardLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Description")]
    public string Description { get; set; } = null!;

    #endregion
}
