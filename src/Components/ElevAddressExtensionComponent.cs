/*
 * Renders an admin address widget that shows an address's latitude, longitude and picture, which
 * are kept as generic attributes on the address. InvokeAsync either takes a ready extension model
 * as is, or gets an address id from an address model or a boxed int and loads the stored values.
 * On a form post it replaces those values with posted ones, chosen by the widget zone. A picture
 * posted as a file is written under the web root by UploadFile, and the model keeps its
 * root-relative path.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Common;
using Nop.Web.Framework.Components;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Nop.Services.Logging;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Web.Framework.Infrastructure;

namespace Nop.Plugin.FenriNia.Eevator.Components
{
    [ViewComponent(Name = "admin_address_add_latitude_logitude_picture_view_component_name")]
    public partial class ElevAddressExtensionComponent : NopViewComponent
    {
        #region Fields

        /// <summary>
        /// Loads the address whose stored extension values are shown.
        /// </summary>
        private readonly IAddressService _addressService;
        /// <summary>
        /// Reads the latitude, longitude and picture values stored as generic attributes on the
        /// loaded address.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        /// <summary>
        /// Supplies the web root, or the content root as a fallback, where uploaded pictures are
        /// written.
        /// </summary>
        private readonly IWebHostEnvironment _webHostEnvironment;

        #endregion

        #region Ctor

        public ElevAddressExtensionComponent(IAddressService addressService,
                                             IGenericAttributeService genericAttributeService,
                                             IWebHostEnvironment webHostEnvironment)
        {
            _addressService = addressService;
            _genericAttributeService = genericAttributeService;
            _webHostEnvironment = webHostEnvironment;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Stores an uploaded home entrance picture under the web root's ElevatorImages folder
        /// </summary>
        /// <returns>The picture's path under the web root</returns>
        protected virtual string UploadFile(IFormFile file)
        {
            // When WebRootPath is null, a wwwroot folder under the content root is used instead;
            // for example, content root /app gives /app/wwwroot/ElevatorImages.
            var folder = Path.Combine(_webHostEnvironment.WebRootPath ?? Path.Combine(_webHostEnvironment.ContentRootPath, "wwwroot"), "ElevatorImages");
            // CreateDirectory does nothing if the folder already exists, so every upload can call
            // it.
            Directory.CreateDirectory(folder);
            // The name is a new Guid in N format (32 hex digits, no dashes) plus the extension of
            // the client's file name. Two uploads named door.jpg therefore get different names,
            // and only the extension of the client's name is kept.
            var fileName = $"{Guid.NewGuid():N}{Path.GetExtension(file.FileName)}";
            // The using block closes the written file before its path is returned.
            using (var stream = File.Create(Path.Combine(folder, fileName)))
                file.CopyTo(stream);

            // Returns a root-relative URL with forward slashes, whatever separator the OS used for
            // the folder path.
            return "/ElevatorImages/" + fileName;
        }

        #endregion

        /// <summary>
        /// widgetZone matters only on a form post, where it decides whether coordinates or the
        /// picture are taken from the form.
        /// </summary>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            // A caller that already passes the extension model gets it rendered unchanged, with no
            // address lookup or form reading.
            var model = additionalData as ElevAddressExtentionModel;

            if (model == null)
            {
                // Id stays 0 when additionalData is neither an AddressModel nor a boxed int.
                var Id = 0;

                if (additionalData is AddressModel)
                {
                    var addressModel = additionalData as AddressModel;

                    Id = addressModel.Id;
                }
                else if (additionalData is int)
                {
                    Id = (int)additionalData;
                }

                // If this lookup finds no address, model stays null and the view receives null.
                Address address = await _addressService.GetAddressByIdAsync(Id);

                if (address != null)
                {
                    model = new ElevAddressExtentionModel();
                    model.AddressId = address.Id;
                    // These stored values are the defaults; the branches below may overwrite them
                    // with posted values.
                    model.Latitude = await _genericAttributeService.GetAttributeAsync<string>(address, EevatorDefaults.AddressLatitudeAttribute);
                    model.Logitude = await _genericAttributeService.GetAttributeAsync<string>(address, EevatorDefaults.AddressLongitudeAttribute);
                    model.Picture = await _genericAttributeService.GetAttributeAsync<string>(address, EevatorDefaults.AddressHomeEnterancePichAttribute);

                    if (additionalData is AddressModel)
                    {
                        var addressModel = additionalData as AddressModel;

                        if (addressModel != null)
                        {
                            // The switch is on the loaded address's Id, which equals the Id
                            // resolved above.
                            switch (model.AddressId)
                            {
                                case 0:
                                    // For Id 0, all three posted fields are read without the form
                                    // checks used by the default case. A missing or blank field
                                    // becomes an empty string.
                                    var latitude = Request.Form[EevatorDefaults.AddressLatitudeAttribute];
                                    model.Latitude = string.IsNullOrEmpty(latitude.ToString()) ? string.Empty : latitude.ToString();
                                    var logitude = Request.Form[EevatorDefaults.AddressLongitudeAttribute];
                                    model.Logitude = string.IsNullOrEmpty(logitude.ToString()) ? string.Empty : logitude.ToString();
                                    var picture = Request.Form[EevatorDefaults.AddressHomeEnterancePichAttribute];
                                    model.Picture = string.IsNullOrEmpty(picture.ToString()) ? string.Empty : picture.ToString();
                                    break;
                                default:
                                    // Posted values are read only for a non-empty form post;
                                    // otherwise the stored attribute values stay in the model.
                                    if (Request.HasFormContentType && Request.Form.Count > 0)
                                    {
                                        // The details-bottom zone takes only the coordinates and
                                        // the view-details-top zone takes only the picture, so
                                        // each zone overwrites just its own fields.
                                        if (widgetZone == AdminWidgetZones.AddressDetailsBottom)
                                        {
                                            var latitude1 = Request.Form[EevatorDefaults.AddressLatitudeAttribute];
                                            model.Latitude = string.IsNullOrEmpty(latitude1.ToString()) ? string.Empty : latitude1.ToString();
                                            var logitude1 = Request.Form[EevatorDefaults.AddressLongitudeAttribute];
                                            model.Logitude = string.IsNullOrEmpty(logitude1.ToString()) ? string.Empty : logitude1.ToString();
                                        }
                                        else if (widgetZone == AdminWidgetZones.AddressViewDetailsTop)
                                        {
                                            var picture1 = Request.Form[EevatorDefaults.AddressHomeEnterancePichAttribute];
                                            var file = Request.Form.Files.Count > 0 ? Request.Form.Files[0] : null;
                                            // A non-empty posted name such as a.jpg becomes
                                            // /ElevatorImages/a.jpg. Only when that name is empty
                                            // and a file is present is the first file stored and
                                            // its new path used. When both are absent the result
                                            // is /ElevatorImages/.
                                            model.Picture = string.IsNullOrEmpty(picture1.ToString()) && file != null ? UploadFile(file) : "/ElevatorImages/" + picture1.ToString();
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else if (additionalData is int && Request.HasFormContentType)
                    {
                        if (widgetZone == AdminWidgetZones.AddressDetailsBottom)
                        {
                            var latitude1 = Request.Form[EevatorDefaults.AddressLatitudeAttribute];
                            model.Latitude = string.IsNullOrEmpty(latitude1.ToString()) ? string.Empty : latitude1.ToString();
                            var logitude1 = Request.Form[EevatorDefaults.AddressLongitudeAttribute];
                            model.Logitude = string.IsNullOrEmpty(logitude1.ToString()) ? string.Empty : logitude1.ToString();
                        }
                        else if (widgetZone == AdminWidgetZones.AddressViewDetailsTop)
                        {
                            var picture1 = Request.Form[EevatorDefaults.AddressHomeEnterancePichAttribute];
                            var file = Request.Form.Files.Count > 0 ? Request.Form.Files[0] : null;
                            model.Picture = string.IsNullOrEmpty(picture1.ToString()) && file != null ? UploadFile(file) : "/ElevatorImages/" + picture1.ToString();
                        }
                    }

                }
            }

            // Renders the shared view with the resolved model, which is null when no address was
            // found.
            return View(ElevConstants.AdminAddLatitudeLogitudeAndPictureView, model);
        }
    }
}
