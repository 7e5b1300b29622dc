/*
 * Builds the admin view models for contracts: the search form, the paged grid and the create/edit
 * form. The search form gets one filter option per store and per opening article, plus the status
 * list. The grid maps each contract and shows its creation date in the user's time zone. The edit
 * form starts from the contract entity, then looks up the related opening, store, customer,
 * general condition, copy, value, purpose and introduction one by one by id, and each record that
 * is found adds a display text to the model. Every call reloads all dropdown lists and the
 * automatic-numbering setting, so a redisplayed posted model gets fresh lists.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Services.Configuration;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the contract model factory implementation
    /// </summary>
    public partial class ElevContractModelFactory : IElevContractModelFactory
    {
        #region Fields

        /// <summary>
        /// Customer lookups: one customer by id for the edit form's name, and all customers for its
        /// customer list.
        /// </summary>
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Converts stored UTC dates to the current user's time for the grid and the edit form.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Fills the shared dropdown lists (quotes, articles, statuses) of the search and edit
        /// models.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        /// <summary>
        /// PrepareElevContractModelAsync reads each of the six article services below by id, one
        /// for each article reference the contract holds; the opening service also feeds the search
        /// filter.
        /// </summary>
        private readonly IElevArtContractCopyService _elevArtContractCopyService;
        private readonly IElevArtContractValueService _elevArtContractValueService;
        private readonly IElevArtGeneralConditionService _elevArtGeneralconditionService;
        private readonly IElevArtIntroDuctionService _elevArtIntroductionService;
        private readonly IElevArtOpeningService _elevArtOpeningService;
        private readonly IElevArtPurposeOfContractService _elevArtPurposeofcontractService;
        /// <summary>
        /// Source of the paged contract list.
        /// </summary>
        private readonly IElevContractService _elevContractService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Read on each edit-form preparation for the automatic numbering flag.
        /// </summary>
        private readonly ISettingService _settingService;
        /// <summary>
        /// Lists every store for the search filter and resolves the contract's store in the edit
        /// form.
        /// </summary>
        private readonly IStoreService _storeService;

        #endregion

        #region Ctor

        public ElevContractModelFactory(ICustomerService customerService,
                                        IDateTimeHelper dateTimeHelper,
                                        IElevAdminModelFactory elevAdminModelFactory,
                                        IElevArtContractCopyService elevArtContractCopyService,
                                        IElevArtContractValueService elevArtContractValueService,
                                        IElevArtGeneralConditionService elevArtGeneralconditionService,
                                        IElevArtIntroDuctionService elevArtIntroductionService,
                                        IElevArtOpeningService elevArtOpeningService,
                                        IElevArtPurposeOfContractService elevArtPurposeofcontractService,
                                        IElevContractService elevContractService,
                                        ILocalizedModelFactory localizedModelFactory,
                                        ISettingService settingService,
                                        IStoreService storeService)
        {
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevArtContractCopyService = elevArtContractCopyService;
            _elevArtContractValueService = elevArtContractValueService;
            _elevArtGeneralconditionService = elevArtGeneralconditionService;
            _elevArtIntroductionService = elevArtIntroductionService;
            _elevArtOpeningService = elevArtOpeningService;
            _elevArtPurposeofcontractService = elevArtPurposeofcontractService;
            _elevContractService = elevContractService;
            _localizedModelFactory = localizedModelFactory;
            _settingService = settingService;
            _storeService = storeService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare contract search model
        /// </summary>
        /// <param name="searchModel">Contract search model</param>
        /// <returns>contract search model</returns>
        public virtual async Task<ElevContractSearchModel> PrepareElevContractSearchModelAsync(ElevContractSearchModel searchModel)
        {
            //prepare location
            var locationSelectItemList = new List<SelectListItem>();
            // Every store (where the contract is made) becomes one option of the filter, labelled by
            // its name and keyed by its Id.
            var locationItemList = await _storeService.GetAllStoresAsync();

            // No sorting or filtering is applied here, so the options follow the order the store
            // service returns.
            foreach (var locationItem in locationItemList)
            {

                var selectLocationListItemItem = new SelectListItem
                {
                    Text = locationItem.Name,
                    Value = locationItem.Id.ToString()
                };

                locationSelectItemList.Add(selectLocationListItemItem);
            }


            searchModel.AvailableStores = locationSelectItemList;
            // The store filter is reset to 0 on each preparation, which replaces any store id the
            // search model came with.
            searchModel.SearchStoreId = 0;

            //prepare art searchs
            var openingSelectItemList = new List<SelectListItem>();
            var openingItemList = await _elevArtOpeningService.GetAllElevArtOpeningsAsync();

            foreach (var openingItem in openingItemList)
            {

                // Text example: an opening named Standard gives "Art. 1 -  Standard", because the
                // separate " " adds a second space after the dash.
                var selectOpenningListItemItem = new SelectListItem
                {
                    Text = "Art. 1 - " + " " + openingItem.Name,
                    Value = openingItem.Id.ToString()
                };

                openingSelectItemList.Add(selectOpenningListItemItem);
            }


            searchModel.AvailableOpening = openingSelectItemList;
            // Like the store filter, the opening filter is reset to 0 on every call.
            searchModel.OpeningId = 0;

            //prepare statuses
            await _elevAdminModelFactory.PrepareContractStatusesAsync(searchModel.AvailableContractStatuses, addSpecialItems: false);

            //prepare page parameters
            searchModel.SetGridPageSize();

            // Returns the same instance it received, now filled in.
            return searchModel;
        }

        /// <summary>
        /// Prepare paged contract list model
        /// </summary>
        /// <param name="searchModel">Contract search model</param>
        /// <returns>Contract list model</returns>
        public virtual async Task<ElevContractListModel> PrepareElevContractListModelAsync(ElevContractSearchModel searchModel)
        {
            //get contracts
            // Approval options: 0 any contract, 1 approved ones.
            var elevContracts = await _elevContractService.GetAllElevContractsAsync(searchModel.SearchCustomerId, searchModel.ContractNum, searchModel.SearchQuouteId,
                searchModel.CreatedOnFrom, searchModel.CreatedOnTo, searchModel.SearchText, searchModel.SearchStoreId, searchModel.Page - 1, searchModel.PageSize,
                searchModel.SearchApprovedByCustomerId == 0 ? null : true, searchModel.SearchApprovedByOwnerId == 0 ? null : true);


            //prepare list model
            var model = await new ElevContractListModel().PrepareToGridAsync(searchModel, elevContracts, () =>
            {
                // SelectAwait maps the page lazily with an async selector, so the date conversion
                // can be awaited per row while PrepareToGridAsync consumes it. The grid page is
                // 1-based and the service takes a 0-based index, hence Page - 1 above. When
                // CreatedOnUtc is null, the contract date is shown instead.
                return elevContracts.SelectAwait(async elevContract =>
                {
                    //fill in model values from the entity
                    var elevContractModel = elevContract.ToModel<ElevContractModel>();

                    // The number used by the view is copied after mapping, so it always mirrors
                    // ContractNum.
                    elevContractModel.NumberContractEl = elevContractModel.ContractNum;

                    //convert dates to the user time
                    elevContractModel.CreatedDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContract.CreatedOnUtc ?? elevContract.ContractDateUtc, DateTimeKind.Utc);

                    return elevContractModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare contract model
        /// </summary>
        /// <param name="model">Contract model</param>
        /// <param name="elevContract">Contract</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Contract model</returns>
        public virtual async Task<ElevContractModel> PrepareElevContractModelAsync(ElevContractModel model, elev_contract elevContract, bool excludeProperties = false)
        {
            // With no contract (the create form) this block is skipped and the model passed in is
            // used as is. It must then not be null, since the lists below are written into it.
            if (elevContract != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // Only a freshly mapped model gets the date conversion; a posted model keeps
                    // the date it came with, and gets only the number copy in the else branch.
                    model = elevContract.ToModel<ElevContractModel>();
                    model.NumberContractEl = model.ContractNum;
                    model.CreatedDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContract.CreatedOnUtc ?? elevContract.ContractDateUtc, DateTimeKind.Utc);

                   
                }
                    
                else
                   model.NumberContractEl = model.ContractNum;



                //prepare associated entities
                //prepare title
                var title = await _elevArtOpeningService.GetElevArtOpeningByIdAsync(elevContract.ElevArtOpeningId);
                

                // The store is looked up only inside this branch, so a contract whose opening
                // article is missing gets no StoreName, even if its store exists.
                if (title != null)
                {
                    // The text is "Article 1", three spaces and the opening's name, for example
                    // "Article 1   Standard".
                    model.TitleName = "Article 1   " + title.Name;

                    var titleStores = await _storeService.GetStoreByIdAsync(elevContract.StoreId);
                    if (titleStores != null)
                    {
                        // StoreId is overwritten from the entity only when the store exists;
                        // otherwise a posted StoreId stays.
                        model.StoreId = elevContract.StoreId;
                        model.StoreName = titleStores.Name;
                    }
                }




                //prepare customer
                var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
                

                // A missing customer leaves CustomerName as mapped or posted, and the same holds
                // for each lookup below when its record is missing.
                if (customer != null)
                {
                    // Only the email identifies the customer in the form.
                    model.CustomerName = string.Concat(customer.Email);


                }


                //prepare generales condition
                var generalecondition = await _elevArtGeneralconditionService.GetElevArtGeneralConditionByIdAsync(elevContract.ElevArtGeneralConditionId);


                // The form shows the condition's full description, not its name.
                if (generalecondition != null)
                {
                    model.GeneralCondition = generalecondition.FullDescription;
            
                }
            
                //prepare copy


                var copy = await _elevArtContractCopyService.GetElevArtContractCopyByIdAsync(elevContract.ElevArtContractCopyId);


                if (copy != null)
                {
                    // The prefix is the contract's article heading followed by the article's name.
                    model.Copy = "Article 11 - " + copy.Name;

                }

                //prepare contract value

                var numberContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevContract.ElevArtContractValueId);


                // TotalWithTax is appended through string concatenation, so its text form follows
                // the value's own ToString.
                if (numberContractValue != null)
                {
                    model.Value = "Article 9 - " + numberContractValue.TotalWithTax;

                }

                //prepare purpose of contract


                var purposeContract = await _elevArtPurposeofcontractService.GetElevArtPurposeOfContractByIdAsync(elevContract.ElevArtPurposeOfContractId);


                // Purpose and introduction both show their Body, each behind its own article
                // number.
                if (purposeContract != null)
                {
                    model.PorposeContract = "Article 3 - " + purposeContract.Body;

                }


                //prepare introduction

                var introduction = await _elevArtIntroductionService.GetElevArtIntroDuctionByIdAsync(elevContract.ElevArtIntroDuctionId);


                if (introduction != null)
                {
                    model.Introduction = "Article 2 - " + introduction.Body;

                }
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractLocalizedModel>();

            //prepare the lists of the form
            await _elevAdminModelFactory.PrepareElevQuotesAsync(model.AvailableQuotes);
            // Unlike AvailableCustomers below, these lists are not replaced: each call gets the
            // list instance the model already holds.
            await _elevAdminModelFactory.PrepareOpeningsAsync(model.AvailableOpenings);
            await _elevAdminModelFactory.PrepareIntroDuctionsAsync(model.AvailableIntroDuctions);
            await _elevAdminModelFactory.PreparePurposeOfContractsAsync(model.AvailablePurposeOfContracts);
            await _elevAdminModelFactory.PrepareContractValuesAsync(model.AvailableContractValues);
            await _elevAdminModelFactory.PrepareGeneralConditionsAsync(model.AvailableGeneralConditions);
            await _elevAdminModelFactory.PrepareContractCopiesAsync(model.AvailableContractCopies);
            // Same status list as the search form, again without special items.
            await _elevAdminModelFactory.PrepareContractStatusesAsync(model.AvailableContractStatuses, false);
            // Every customer that the service returns for its default arguments becomes an option,
            // labelled by email and keyed by Id. This list replaces any posted one.
            model.AvailableCustomers = (await _customerService.GetAllCustomersAsync()).Select(c => new SelectListItem(c.Email, c.Id.ToString())).ToList();
            // The settings are loaded on each call, so a change to automatic numbering shows on
            // the next form load.
            model.ContractAutoNumber = (await _settingService.LoadSettingAsync<EevatorSettings>()).InstallContractAutomaticNumbering;

            return model;
        }

      

        #endregion
    }
}
