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
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the contract model factory implementation
    /// </summary>
    public partial class ElevContractModelFactory : IElevContractModelFactory
    {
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
            // Every location becomes one option of the filter, labelled by city name and keyed by
            // its Id.
            var locationItemList = await _elevLocationService.SearchLocationsAsync();

            foreach (var locationItem in locationItemList)
            {

                var selectLocationListItemItem = new SelectListItem
                {
                    Text = locationItem.CityName,
                    Value = locationItem.Id.ToString()
                };

                locationSelectItemList.Add(selectLocationListItemItem);
            }


            searchModel.AvailableLocation = locationSelectItemList;
            // A location Id of 0 matches no option, so the filter starts with no location chosen;
            // the same holds for OpeningId below.
            searchModel.LocationId = 0;

            //prepare art searchs
            var openingSelectItemList = new List<SelectListItem>();
            var openingItemList = await _elevArtOpeningService.SearchArtOpeningsAsync();

            foreach (var openingItem in openingItemList)
            {

                // The label reads as the opening article followed by its place of signature.
                var selectOpenningListItemItem = new SelectListItem
                {
                    Text = "Art. 1 - " + " " + openingItem.LocalityOfSignature,
                    Value = openingItem.Id.ToString()
                };

                openingSelectItemList.Add(selectOpenningListItemItem);
            }


            searchModel.AvailableOpening = openingSelectItemList;
            searchModel.OpeningId = 0;

            //prepare statuses
            await _baseAdminModelFactory.PrepareContractStatusesAsync(searchModel.AvailableContractStatuses, addSpecialItems: false);

            //prepare page parameters
            searchModel.SetGridPageSize();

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
            var elevContracts = await _elevContractService.SearchContractsAsync();


            //prepare list model
            var model = await new ElevContractListModel().PrepareToGridAsync(searchModel, elevContracts, () =>
            {
                // The list is projected asynchronously because each row needs an awaited time-zone
                // conversion.
                return elevContracts.SelectAwait(async elevContract =>
                {
                    //fill in model values from the entity
                    var elevContractModel = elevContract.ToModel<ElevContractModel>();

                    // The number used by the view is copied after mapping, so it always mirrors
                    // ContractNumber.
                    elevContractModel.NumberContractEl = elevContractModel.ContractNumber;

                    //convert dates to the user time
                    elevContractModel.CreatedDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContract.CreatedDateUtc, DateTimeKind.Utc);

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
            if (elevContract != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A posted model is kept as entered; only a first load maps from the contract.
                    model = elevContract.ToModel<ElevContractModel>();
                    model.NumberContractEl = model.ContractNumber;
                    model.CreatedDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContract.CreatedDateUtc, DateTimeKind.Utc);
                    model.Sum = elevContract.Sum;
                    model.Tax = elevContract.Tax;
                    model.ProductName = elevContract.ProductName;
                    model.ProductSpecifications = elevContract.ProductSpecifications;
                    model.Feature = elevContract.Feature;
                    model.Colour = elevContract.Colour;
                    model.ContractDuration = elevContract.ContractDuration;
                    model.EndDate = elevContract.EndDate;
                    model.Paid = elevContract.Paid;
                    model.TotalPaidElements = elevContract.TotalPaidElements;
                    model.ProductWarranty = elevContract.ProductWarranty;
                    model.IdFormOfPayment = elevContract.IdFormOfPayment;
                    model.IdClausesOfContract = elevContract.IdClausesOfContract;
                    model.IdCorporation= elevContract.IdCorporation;

                   
                }
                    
                else
                   model.NumberContractEl = model.ContractNumber;

                // Paid is taken from the stored contract even for a posted model, so the form
                // cannot show a value the user changed.
                model.Paid = elevContract.Paid;


                //prepare associated entities
                //prepare title
                var title = await _elevArtOpeningService.GetArtOpeningByIdAsync(elevContract.IdTitle);
                

                if (title != null)
                {
                    model.TitleName = "Article 1   " + title.LocalityOfSignature;

                    var titleStores = await _storeService.GetStoreByIdAsync(title.StoreId);
                    if (titleStores != null)
                    {
                        // The store is shown only when it exists; otherwise StoreId and StoreName
                        // keep their prior values.
                        model.StoreId = title.StoreId;
                        model.StoreName = titleStores.Name;
                    }
                }




                //prepare customer
                var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
                

                if (customer != null)
                {
                    // The customer is shown by email address alone.
                    model.CustomerName = string.Concat(customer.Email);


                }


                //prepare mode of conclusion
                var numberOfModalityConclusionElements = await _elevModeOfConclusionElementService.GetContractModeOfConclusionElementsByContractIdAsync(elevContract.Id);
                


                // Each element is HTML: it is prefixed with a line break and ends in "; ", e.g.
                // two values A and B give "<br>A; <br>B; ".
                if (numberOfModalityConclusionElements.Any())
                {


                    var numberOfModalityConclusionElementsListTitle = "";
                    foreach (var numberOfModalityConclusionElement in numberOfModalityConclusionElements)
                    {
                        // One lookup per linked element, so the cost grows with the number of
                        // elements on the contract.
                        var modalityConclusion = await _elevModeOfConclusionElementService.GetModeOfConclusionElementByIdAsync(numberOfModalityConclusionElement.ModeOfConclusionElementId);
                        
                        if (modalityConclusion != null)
                        {
                            numberOfModalityConclusionElementsListTitle = numberOfModalityConclusionElementsListTitle + "<br>" + string.Concat(modalityConclusion.Value, "; ");

                        }
                    }

                    model.ModalityConclusionTitle = numberOfModalityConclusionElementsListTitle;


                }


                //prepare generales condition
                var generalecondition = await _elevArtGeneralconditionService.GetArtGeneralconditionByIdAsync(elevContract.IdGeneralecondition);


                if (generalecondition != null)
                {
                    model.GeneralCondition = generalecondition.Text;
            
                }
            
                //prepare copy


                var copy = await _elevArtContractCopyService.GetArtContractCopyByIdAsync(elevContract.IdCopy);


                if (copy != null)
                {
                    // The prefix is the contract's article heading followed by the stored amount.
                    model.Copy = "Article 11 - " + copy.Amount;

                }

                //prepare contract value

                var numberContractValue = await _elevArtContractValueService.GetArtContractValueByIdAsync(elevContract.IdValue);


                if (numberContractValue != null)
                {
                    model.Value = "Article 9 - " + numberContractValue.Amount;

                }

                //prepare purpose of contract


                var purposeContract = await _elevArtPurposeofcontractService.GetArtPurposeofcontractByIdAsync(elevContract.IdPurposeOfContract);


                if (purposeContract != null)
                {
                    model.PorposeContract = "Article 3 - " + purposeContract.Text;

                }


                //prepare introduction

                var introduction = await _elevArtIntroductionService.GetArtIntroductionByIdAsync(elevContract.IdIntroduction);


                if (introduction != null)
                {
                    model.Introduction = "Article 2 - " + introduction.Text;

                }
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractLocalizedModel>();

            // When both contract and model are null, the dereference of model above throws.
            return model;
        }

      

        #endregion
    }
}
