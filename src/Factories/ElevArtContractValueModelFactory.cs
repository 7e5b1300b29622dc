/*
 * Builds the admin view models for contract values and their instalments: it maps entities to
 * models, fills per-language entries, fills the select lists for corporations, stages, stage
 * details, customers and stores, and wraps service results into paged grid models. Each list
 * method gets its page of entities from a service and passes every row through the matching
 * single-item prepare method with a null model, so each row is mapped from its entity and gets its
 * own locale entries and select lists. Instalment models also get readable stage and stage detail
 * names, looked up by id through the stage services.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Services.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtContractValueModelFactory : IElevArtContractValueModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        /// <summary>
        /// Fills the corporation, stage, stage detail and customer select lists; the store list
        /// comes from the base admin factory instead.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevArtContractValueDetailService _elevArtContractValueDetailService;
        private readonly IElevArtContractValueService _elevArtContractValueService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageService _elevStageService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevArtContractValueModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            IElevAdminModelFactory elevAdminModelFactory,
            IElevArtContractValueDetailService elevArtContractValueDetailService,
            IElevArtContractValueService elevArtContractValueService,
            IElevStageDetailService elevStageDetailService,
            IElevStageService elevStageService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevArtContractValueDetailService = elevArtContractValueDetailService;
            _elevArtContractValueService = elevArtContractValueService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageService = elevStageService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Maps from the entity only when no model is passed, so a posted model keeps the values
        /// the user entered. The corporation list is rebuilt at the end on every call, which lets a
        /// form shown again after a failed post still offer its options.
        /// </summary>
        public virtual async Task<ElevArtContractValueModel> PrepareElevArtContractValueModelAsync(ElevArtContractValueModel model,
            elev_art_contract_value elevArtContractValue, bool excludeProperties = false)
        {
            if (elevArtContractValue != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // Field values come from the admin mapping extension, not from assignments
                    // written out here.
                    model = elevArtContractValue.ToModel<ElevArtContractValueModel>();
                }

                //prepare localized models
                if (!excludeProperties)
                {
                    // Passing false, false asks for the stored translation only: a language with
                    // no translation gets an empty value, not the default-language text.
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtContractValueLocalizedModel>(async (locale, languageId) =>
                    {
                        locale.Name = await _localizationService.GetLocalizedAsync(elevArtContractValue, entity => entity.Name, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevArtContractValue, entity => entity.Description, languageId, false, false);
                        locale.Body = await _localizationService.GetLocalizedAsync(elevArtContractValue, entity => entity.Body, languageId, false, false);
                    });
                }

                //prepare the grid of the value's instalments
                model.ElevArtContractValueDetailSearchModel = new ElevArtContractValueDetailSearchModel { ElevArtContractValueId = elevArtContractValue.Id };
                // Only the parent id and page size are set here; the instalment rows themselves
                // are loaded later by the detail list method.
                model.ElevArtContractValueDetailSearchModel.SetGridPageSize();
            }

            model.AvailableCorporations = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations);

            return model;
        }

        /// <summary>
        /// The contract value argument is read only when no instalment entity is given, to link a
        /// new instalment model to its parent; with an instalment entity it is not used.
        /// </summary>
        public virtual async Task<ElevArtContractValueDetailModel> PrepareElevArtContractValueDetailModelAsync(ElevArtContractValueDetailModel model,
            elev_art_contract_value elevArtContractValue, elev_art_contract_value_detail elevArtContractValueDetail, bool excludeProperties = false)
        {
            if (elevArtContractValueDetail != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevArtContractValueDetail.ToModel<ElevArtContractValueDetailModel>();
                }

                // The stage and stage detail names come from the instalment's stage and stage detail.
                var stage = await _elevStageService.GetElevStageByIdAsync(elevArtContractValueDetail.ElevStageId);
                // A missing stage leaves ElevStageName as mapped, not cleared.
                if (stage != null)
                {
                    model.ElevStageName = stage.Name;
                }

                var stageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevArtContractValueDetail.ElevStageDetailId);
                // The stage detail's StageNote, not a name field, is shown as the detail name.
                if (stageDetail != null)
                    model.ElevStageDetailName = stageDetail.StageNote;

                //prepare localized models
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtContractValueDetailLocalizedModel>(async (locale, languageId) =>
                    {
                        locale.Name = await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, entity => entity.Name, languageId, false, false);
                        locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, entity => entity.PaymentCondition, languageId, false, false);
                    });
                }
            }
            else
            {
                // With neither entity nor model there is nothing to fill, and null is returned at
                // the end.
                if (model != null)
                {
                    if (elevArtContractValue != null)
                    {
                        model.ElevArtContractValueId = elevArtContractValue.Id;
                    }

                    // This branch sets only the stage name of the stage the model holds.
                    var stage = await _elevStageService.GetElevStageByIdAsync(model.ElevStageId);
                    if (stage != null)
                    {
                        model.ElevStageName = stage.Name;
                    }
                }
            }

            // The stage detail list is filtered by model.ElevStageId, so it reflects the stage
            // already on the model, whether it was mapped from the entity or posted back.
            if (model != null)
            {
                //prepare available stages and the details of the chosen stage
                model.AvailableElevStages = new List<SelectListItem>();
                await _elevAdminModelFactory.PrepareElevStageAsync(model.AvailableElevStages);
                model.AvailableElevStageDetails = new List<SelectListItem>();
                await _elevAdminModelFactory.PrepareElevStageDetailForParentElevStageAsync(model.AvailableElevStageDetails, model.ElevStageId);
            }

            return model;
        }

        /// <summary>
        /// Returned unchanged; unlike the other search models, no grid page size is set here.
        /// </summary>
        public virtual Task<ElevArtContractValueSearchModel> PrepareElevArtContractValueSearchModelAsync(ElevArtContractValueSearchModel searchModel)
        {
            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevArtContractValueDetailSearchModel> PrepareElevArtContractValueDetailSearchModelAsync(ElevArtContractValueDetailSearchModel searchModel)
        {
            //prepare the filters of the payments list: paid or not, stage, customer, corporation, store
            var allText = await _localizationService.GetResourceAsync("Admin.Common.All");
            // The values "0", "1" and "2" are turned into the paid filter by the payments list
            // method: 0 gives no filter, 1 gives paid, 2 gives not paid.
            searchModel.AvailablePaidOrNotOptions = new List<SelectListItem>
            {
                new SelectListItem(allText, "0"),
                new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.StageDetail.PaidOff"), "1"),
                new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.StageDetail.NotPaidOff"), "2")
            };
            searchModel.AvailableStagedOptions = new List<SelectListItem>();
            // The stage, customer and corporation lists get an extra entry with the "All" text,
            // passed as arguments; the store list is filled without them.
            await _elevAdminModelFactory.PrepareElevStageAsync(searchModel.AvailableStagedOptions, true, allText);
            searchModel.AvailableCustomers = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true, allText);
            searchModel.AvailableCorporations = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations, true, allText);
            searchModel.AvailableStores = new List<SelectListItem>();
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);
            // Sets the page size used by the payments grid that this search model drives.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<ElevArtContractValueListModel> PrepareElevArtContractValueListModelAsync(ElevArtContractValueSearchModel searchModel)
        {
            // The grid's Page is 1-based and the service's pageIndex is 0-based, so page 1 asks
            // for index 0.
            var elevArtContractValues = await _elevArtContractValueService.GetAllElevArtContractValuesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevArtContractValueListModel().PrepareToGridAsync(searchModel, elevArtContractValues, () =>
            {
                //fill in model values from the entity
                return elevArtContractValues.SelectAwait(async elevArtContractValue =>
                {
                    // Passing null as the model makes every row map from its entity, and each row
                    // runs its own localization and corporation-list queries.
                    return await PrepareElevArtContractValueModelAsync(null, elevArtContractValue);
                });

            });

            return model;
        }

        public virtual async Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailListModelAsync(ElevArtContractValueDetailSearchModel searchModel, elev_art_contract_value elevArtContractValue)
        {
            // All instalments of the contract value are loaded first and then cut to the requested
            // page in memory by ToPagedList.
            var elevArtContractValueDetails = (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValue.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevArtContractValueDetailListModel().PrepareToGridAsync(searchModel, elevArtContractValueDetails, () =>
            {
                //fill in model values from the entity
                return elevArtContractValueDetails.SelectAwait(async elevArtContractValueDetail =>
                {
                    // Each row gets the stage lookups, locale entries and select lists of the
                    // single-item method.
                    return await PrepareElevArtContractValueDetailModelAsync(null, elevArtContractValue, elevArtContractValueDetail);                    
                });

            });

            return model;
        }
        /// <summary>
        /// Lists the instalments of all contract values by the search filters (due date range, customer,
        /// store, text, stage, corporation, paid or not), latest due date first.
        /// </summary>
        public virtual async Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailPaymentsListModelAsync(ElevArtContractValueDetailSearchModel searchModel)
        {
            // The paid filter is derived from SearchPaidOrNotId: 0 gives null (no filter), 1 gives
            // true; 2, or any other value, gives false. The page index is again Page - 1.
            var elevContractValueDetails = await _elevArtContractValueDetailService.GetAllElevArtContractValueDetailAsync(searchModel.CreatedOnFrom, searchModel.CreatedOnTo,
                searchModel.SearchCustomerId, searchModel.SearchStoreId, searchModel.SearchText, searchModel.SearchStageId, searchModel.SearchCorporationId,
                searchModel.Page - 1, searchModel.PageSize, searchModel.SearchPaidOrNotId == 0 ? null : searchModel.SearchPaidOrNotId == 1);

            //prepare grid model
            var model = await new ElevArtContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                //fill in model values from the entity
                return elevContractValueDetails.SelectAwait(async elevArtContractValueDetail =>
                {
                    // The parent is fetched per row, as the rows belong to different contract values.
                    var contractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
                    return await PrepareElevArtContractValueDetailModelAsync(null, contractValue, elevArtContractValueDetail);
                });

            });

            return model;
        }
    }
}
