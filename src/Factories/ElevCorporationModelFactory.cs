using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the corporation model factory implementation
    /// </summary>
    public partial class ElevCorporationModelFactory : IElevCorporationModelFactory
    {
        #region Methods

        /// <summary>
        /// Prepare corporation search model
        /// </summary>
        /// <param name="searchModel">corporation search model</param>
        /// <returns>corporation search model</returns>
        public virtual Task<ElevCorporationSearchModel> PrepareElevCorporationSearchModelAsync(ElevCorporationSearchModel searchModel)
        {
            //prepare page parameters
            searchModel.SetGridPageSize();

            // No awaited work is needed, so a completed task is returned.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged corporation list model
        /// </summary>
        /// <param name="searchModel">corporation search model</param>
        /// <returns>corporation list model</returns>
        public virtual async Task<ElevCorporationListModel> PrepareElevCorporationListModelAsync(ElevCorporationSearchModel searchModel)
        {
            //get corporationes
            var elevCorporationes = await _elevCorporationService.SearchCorporationsAsync();


            //prepare list model
            var model = await new ElevCorporationListModel().PrepareToGridAsync(searchModel, elevCorporationes, () =>
            {
                return elevCorporationes.SelectAwait(async elevCorporation =>
                {
                    // Each row goes through the full edit-form preparation, so it runs every
                    // lookup and dropdown build once per corporation.
                    return await PrepareElevCorporationModelAsync(null, elevCorporation, false);
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare corporation model
        /// </summary>
        /// <param name="model">corporation model</param>
        /// <param name="elevCorporation">corporation</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>corporation model</returns>
        public virtual async Task<ElevCorporationModel> PrepareElevCorporationModelAsync(ElevCorporationModel model, elev_corporation elevCorporation, bool excludeProperties = false)
        {
            // Stays null for a new corporation, so localized models are built without values
            // copied from an entity.
            Func<ElevCorporationLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevCorporation != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevCorporation.ToModel<ElevCorporationModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The lambda captures the corporation and runs only when the localized models
                    // are prepared at the end.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.ShortName, languageId, false, false);
                    locale.CeoCorporation = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.CompleteName, languageId, false, false);

                };

                //prepare corporation customer
                var customer = await _customerService.GetCustomerByIdAsync(elevCorporation.CustomerId);
                if (customer != null)
                {
                    model.CustomerName = string.Concat("The following registered user", ": "+ customer.Email, " "  );
                    model.CustomerEmail = string.Concat(customer.Email);


                }

                //prepare category
                var category = await _elevCategoryAdressService.GetCategoryAdressByIdAsync(elevCorporation.IdCategory);


                if (category != null)
                {
                    // The city abbreviation is appended only when the category exists, e.g.
                    // "Category = X city = Y".
                    model.CategoryName = "Category"+ " = "+ category.Abbreviation;

                    var categoryIdLocality = await _elevLocalitieService.GetLocalityByIdAsync(elevCorporation.IdLocality);

                    if (categoryIdLocality != null)
                    {
                        model.CategoryName = model.CategoryName + " " +"city" + " = " + categoryIdLocality.Abbreviation;
                    }

                }

               

                // CategoryId is set even when the category record is missing.
                model.CategoryId = elevCorporation.IdCategory;

                //prepare adress

                var adress = await _elevAdminModelFactory.PrepareLocalityCityAsync(selectedId: elevCorporation.IdLocalityAdress);


                model.City = adress.ToList();


                var adressStreet = await _elevAdminModelFactory.PrepareStreetAsync(selectedId: elevCorporation.IdStreet);


                model.Street = adressStreet.ToList();


                var adresMode  = await _elevAdminModelFactory.PrepareModAsync(selectedId: elevCorporation.ModeId);


                model.Mode = adresMode.ToList();


                //prepare sendVerification


                var sendverification = await _elevAdminModelFactory.PrepareRegistrationOfficeAsync(selectedId: elevCorporation.IdSendVerification);


                model.RegistrationOffice = sendverification.ToList();




                var separtment = await _elevAdminModelFactory.PrepareDepartmentAsync(selectedId: elevCorporation.IdSendOffice);


                model.Department = separtment.ToList();


                var localities = await _elevAdminModelFactory.PrepareLocalityAsync(selectedId: elevCorporation.IdLocality);


                model.TypeLocation = localities.ToList();

                // The locality is looked up again to show its location type as text; a missing
                // locality leaves it empty.
                var locationId = await _elevLocalitieService.GetLocalityByIdAsync(elevCorporation.IdLocality);

                if (locationId != null)
                {
                    model.TypeOfLocation = locationId.Locationtype.ToString();

                }
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        #endregion
    }
}
