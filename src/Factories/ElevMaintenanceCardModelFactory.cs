using Nop.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Services.Security;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev maintenance card model factory implementation
/// </summary>
public partial class ElevMaintenanceCardModelFactory : IElevMaintenanceCardModelFactory
{
    #region Fields

    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevGenElevatorService _elevGenElevatorService;
    private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
    private readonly IElevMaintenanceCardService _elevMaintenanceCardVisitsService;
    private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevMaintenanceCardModelFactory(ICustomerService customerService,
                                           IDateTimeHelper dateTimeHelper,
                                           IElevAdminModelFactory elevAdminModelFactory,
                                           IElevGenElevatorService elevGenElevatorService,
                                           IElevMaintenanceCardService elevMaintenanceCardService,
                                           IElevMaintenanceCardService elevMaintenanceCardVisitsService,
                                           IElevMaintenanceContractService elevMaintenanceContractService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory)
    {
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevGenElevatorService = elevGenElevatorService;
        _elevMaintenanceCardService = elevMaintenanceCardService;
        _elevMaintenanceCardVisitsService = elevMaintenanceCardVisitsService;
        _elevMaintenanceContractService = elevMaintenanceContractService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

    #region Visits

    /// <summary>
    /// Prepare elev maintenance card visits search model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card visits search model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <returns>Elev maintenance card visits search model</returns>
    protected virtual ElevMaintenanceCardVisitsSearchModel PrepareElevMaintenanceCardVisitsSearchModel(ElevMaintenanceCardVisitsSearchModel searchModel,
        elev_maintenance_card elevMaintenanceCard)
    {
        // The grid lists the visits of this card; a new card (no entity yet) has none.
        searchModel.ElevMaintenanceCardId = elevMaintenanceCard?.Id ?? 0;

        //prepare page parameters
        searchModel.SetGridPageSize();

        return searchModel;
    }
    #endregion
    #region Methods

    #region Elev maintenance card
    /// <summary>
    /// Prepare elev maintenance card search model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card search model/param>
    /// <returns>Elev maintenance card search model</returns>
    public virtual async Task<ElevMaintenanceCardSearchModel> PrepareElevMaintenanceCardSearchModelAsync(ElevMaintenanceCardSearchModel searchModel)
    {
        // A missing search model is rejected before any page parameters are written.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare paged elev maintenance card list model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card search model</param>
    /// <returns>Elev maintenance card list model</returns>
    public virtual async Task<ElevMaintenanceCardListModel> PrepareElevMaintenanceCardListModelAsync(ElevMaintenanceCardSearchModel searchModel)
    {
        // The list cannot be built without the search model. It supplies both the filters and
        // the paging values.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        DateTime? startDateValue = searchModel.CreatedOnFrom == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value);

        DateTime? endDateValue = searchModel.CreatedOnTo == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value);

        //get elev maintenance cards
        var elevMaintenanceCards = await _elevMaintenanceCardService.GetAllElevMaintenanceCardsAsync(customerId: searchModel.SearchCustomerId,
            installContractId: searchModel.SearchInstallContractId, maintenanceContractId: searchModel.SearchMaintenanceContractId,
            elevatorNum: searchModel.SearchElevatorNum, maintenanceEnded: null, startRangeUtc: startDateValue, endRangeUtc: endDateValue,
            searchText: searchModel.SearchText, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = await new ElevMaintenanceCardListModel().PrepareToGridAsync(searchModel, elevMaintenanceCards, () =>
        {
            // Each card is projected one at a time. Every row awaits its own customer,
            // maintenance-contract and elevator lookups, so the number of lookups grows with the
            // number of cards returned.
            return elevMaintenanceCards.SelectAwait(async elevMaintenanceCard =>
            {
                //fill in model values from the entity
                var elevMaintenanceCardModel = elevMaintenanceCard.ToModel<ElevMaintenanceCardModel>();
                // The customer is looked up by the card's CustomerId. Its email and full name
                // overwrite whatever the mapper produced for those display columns.
                var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);
                elevMaintenanceCardModel.CustomerEmail = customer?.Email;
                // The contract number shown is the maintenance contract's. It is looked up by
                // MaintenanceContractId and left untouched when no record is found.
                var elevMaintenanceContractMandoob = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0);
                if (elevMaintenanceContractMandoob != null)
                {
                    elevMaintenanceCardModel.ContractName = elevMaintenanceContractMandoob.MaintenanceContractNum;
                }
                elevMaintenanceCardModel.ElevatorName = (await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevMaintenanceCard.ElevGenElevatorId ?? 0))?.Name;
                elevMaintenanceCardModel.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                // The projected row is returned to PrepareToGridAsync. That method pairs it with
                // the paging data from the search model.
                return elevMaintenanceCardModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card model
    /// </summary>
    /// <param name="model">Elev maintenance card model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card model</returns>
    public virtual async Task<ElevMaintenanceCardModel> PrepareElevMaintenanceCardModelAsync(ElevMaintenanceCardModel model,
       elev_maintenance_card elevMaintenanceCard, bool excludeProperties = false)
    {
        //fill in model values from the entity when no model is given
        model ??= elevMaintenanceCard?.ToModel<ElevMaintenanceCardModel>() ?? throw new ArgumentNullException(nameof(model));


        // The visit-frequency choices are 0, 1, 2, 4, 6 and 12 months. Each uses the same string
        // for its text and value, so the posted value parses directly as the month count.
        var item0 = new SelectListItem { Text = "0", Value = "0", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item1 = new SelectListItem { Text = "1", Value = "1", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item2 = new SelectListItem { Text = "2", Value = "2", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item4 = new SelectListItem { Text = "4", Value = "4", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item6 = new SelectListItem { Text = "6", Value = "6", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item12 = new SelectListItem { Text = "12", Value = "12", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };

        // The options are added in ascending order, which is the order the picker shows them.
        IList<SelectListItem> schecklistVisitMonthsList = new List<SelectListItem>();
        schecklistVisitMonthsList.Add(item0);
        schecklistVisitMonthsList.Add(item1);
        schecklistVisitMonthsList.Add(item2);
        schecklistVisitMonthsList.Add(item4);
        schecklistVisitMonthsList.Add(item6);
        schecklistVisitMonthsList.Add(item12);

        // The stored id is copied only when a card is given and excludeProperties is false. In
        // every other case, including a card passed with excludeProperties true, the defaults
        // below are applied instead.
        if (!excludeProperties && elevMaintenanceCard != null)
        {
            //fill in model values from the entity
            model.Id = elevMaintenanceCard.Id;
        }
        else
        {
            // A new card starts today. DateTime.Today is the server's local date at midnight,
            // not a converted user date.
            model.MaintenanceStartDateUtc = DateTime.Today;
        }

        //prepare nested search models
        PrepareElevMaintenanceCardVisitsSearchModel(model.ElevMaintenanceCardVisitsSearchModel, elevMaintenanceCard);

        // These values override the grid page size set by the nested search preparation. The
        // visits grid opens on page 1 with two rows per page.
        model.ElevMaintenanceCardVisitsSearchModel.SetGridPageSize(2);

        // The month picker always lists all twelve English month names in calendar order, under
        // the "LastMonth" group.
        string[] monthNames = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        var monthItem = new SelectListItem { Text = "January", Value = "January", Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
        IList<SelectListItem> monthItemsList = new List<SelectListItem>();

        foreach (string monthName in monthNames)
        {
            // The current month is read from the server's local clock on each pass.
            int currentMonthID = DateTime.Now.Month;
            int indexCurrentMonth = 0;
            bool greaterThan = false;


            // Each name is mapped to its month number, 1 to 12, so it can be compared with the
            // current month.
            if (monthName == "January")
            {
                indexCurrentMonth = 1;
            }

            if (monthName == "February")
            {
                indexCurrentMonth = 2;
            }

            if (monthName == "March")
            {
                indexCurrentMonth = 3;
            }

            if (monthName == "April")
            {
                indexCurrentMonth = 4;
            }

            if (monthName == "May")
            {
                indexCurrentMonth = 5;
            }

            if (monthName == "June")
            {
                indexCurrentMonth = 6;
            }

            if (monthName == "July")
            {
                indexCurrentMonth = 7;
            }

            if (monthName == "August")
            {
                indexCurrentMonth = 8;
            }

            if (monthName == "September")
            {
                indexCurrentMonth = 9;
            }

            if (monthName == "October")
            {
                indexCurrentMonth = 10;
            }

            if (monthName == "November")
            {
                indexCurrentMonth = 11;
            }

            if (monthName == "December")
            {
                indexCurrentMonth = 12;
            }

            // A month later in the year than the current one is flagged. Both branches build the
            // same item, so the list contents and order stay the same either way.
            if (indexCurrentMonth > currentMonthID)
                greaterThan = true;

            if (greaterThan)
            {
                monthItem = new SelectListItem { Text = monthName, Value = monthName, Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
                monthItemsList.Add(monthItem);

            }
            else
            {
                monthItem = new SelectListItem { Text = monthName, Value = monthName, Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
                monthItemsList.Add(monthItem);
            }


        }

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceCardLocalizedModel>(async (locale, languageId) =>
            {
                if (elevMaintenanceCard == null)
                    return;
                locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceCard, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevMaintenanceCard, entity => entity.Description, languageId, false, false);
            });

        //prepare the dropdowns
        model.AvailableCustomers = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
        model.AvailableTechnians = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnians);
        model.AvailableMaintenanceManagers = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers);
        model.AvailableInstallContracts = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableInstallContracts);
        model.AvailableMaintenanceContracts = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevMaintenanceContractAsync(model.AvailableMaintenanceContracts);
        model.AvailableElevGenElevators = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators);


        return model;
    }


    /// <summary>
    /// Prepare paged elev maintenance card visits list model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card visits search model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <returns>Elev maintenance card visits list model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsListModel> PrepareElevMaintenanceCardVisitsListModelAsync(ElevMaintenanceCardVisitsSearchModel searchModel,
        elev_maintenance_card elevMaintenanceCard)
    {
        // Both the search model and the parent card are required. The card supplies the id that
        // scopes the visits and the contract ids used for the links.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevMaintenanceCard == null)
            throw new ArgumentNullException(nameof(elevMaintenanceCard));

        //get elev maintenance card visitss
        var elevMaintenanceCardVisitss = (await _elevMaintenanceCardVisitsService.GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(elevMaintenanceCard.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevMaintenanceCardVisitsListModel().PrepareToGridAsync(searchModel, elevMaintenanceCardVisitss, () =>
        {
            // Visits are projected one by one. Each row awaits its own technician lookup.
            return elevMaintenanceCardVisitss.SelectAwait(async elevMaintenanceCardVisits =>
            {
                //fill in model values from the entity
                var elevMaintenanceCardVisitsModel = elevMaintenanceCardVisits.ToModel<ElevMaintenanceCardVisitsModel>();

                // The user shown for a visit is its technician, looked up by
                // TechnicianId, not the card's customer.
                var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCardVisits.TechnicianId);
                elevMaintenanceCardVisitsModel.TechnicianName = await _customerService.GetCustomerFullNameAsync(customer);

                return elevMaintenanceCardVisitsModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card visits model
    /// </summary>
    /// <param name="model">Elev maintenance card visits model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="elevMaintenanceCardVisits">Elev maintenance card visits</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card visits model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model,
        elev_maintenance_card elevMaintenanceCard, elev_maintenance_card_visits elevMaintenanceCardVisits, bool excludeProperties = false)
    {
        // The parent card is required even when a visit is given, matching the list method's
        // precondition. Without a model the visit's values fill a new one.
        model ??= elevMaintenanceCardVisits?.ToModel<ElevMaintenanceCardVisitsModel>() ?? throw new ArgumentNullException(nameof(model));

        if (elevMaintenanceCard == null)
            throw new ArgumentNullException(nameof(elevMaintenanceCard));

        // The stored id is used only when a visit is given and excludeProperties is false.
        // Otherwise the defaults below apply to a model that is not excluded from them.
        if (!excludeProperties && elevMaintenanceCardVisits != null)
        {
            //fill in model values from the entity
            model.Id = elevMaintenanceCardVisits.Id;
        }

        else if (!excludeProperties)
        {
            // A new visit starts unsigned, dated now. The date default uses the server's local
            // current time, including the time of day.
            model.VisitDateUtc = DateTime.Now;

        }

        // The visit belongs to the card; its technicians are the employees.
        model.ElevMaintenanceCardId = elevMaintenanceCard.Id;
        model.AvailableTechnicians = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians);

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceCardVisitsLocalizedModel>(async (locale, languageId) =>
            {
                if (elevMaintenanceCardVisits != null)
                    locale.Notes = await _localizationService.GetLocalizedAsync(elevMaintenanceCardVisits, entity => entity.Notes, languageId, false, false);
            });

        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card visits model for a visit and the identifier of its card
    /// </summary>
    /// <param name="model">Elev maintenance card visits model</param>
    /// <param name="elevMaintenanceCardVisits">Elev maintenance card visits</param>
    /// <param name="elevMaintenanceCardId">Elev maintenance card identifier; null for the visit's own card</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card visits model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model,
        elev_maintenance_card_visits elevMaintenanceCardVisits, int? elevMaintenanceCardId, bool excludeProperties = false)
    {
        var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardId ?? elevMaintenanceCardVisits?.ElevMaintenanceCardId ?? 0);

        return await PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCard, elevMaintenanceCardVisits, excludeProperties);
    }

    /// <summary>
    /// Map a new elev maintenance card from its model
    /// </summary>
    /// <param name="model">Elev maintenance card model</param>
    /// <returns>Elev maintenance card</returns>
    public virtual Task<elev_maintenance_card> MapMaintenanceCardAsync(ElevMaintenanceCardModel model)
    {
        var elevMaintenanceCard = model.ToEntity<elev_maintenance_card>();
        elevMaintenanceCard.CreatedOnUtc = DateTime.UtcNow;

        return Task.FromResult(elevMaintenanceCard);
    }

    /// <summary>
    /// Map the model's values onto an elev maintenance card
    /// </summary>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="model">Elev maintenance card model</param>
    /// <returns>Elev maintenance card</returns>
    public virtual Task<elev_maintenance_card> MapMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard, ElevMaintenanceCardModel model)
    {
        return Task.FromResult(model.ToEntity(elevMaintenanceCard));
    }
    #endregion


    #endregion
}
