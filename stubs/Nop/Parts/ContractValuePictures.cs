// Stands in for the host platform: members that the contract value pages call (written from how they are called),
// doing their work on the stand-in's rows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Media;
using Nop.Data;

namespace Nop.Services.Media
{
    public partial interface IPictureService
    {
        Task<Picture> GetPdfPictureByElevArtContractValueDetailIdAsync(int elevArtContractValueDetailId);
        Task<Picture> GetSignedPdfPictureByElevArtContractValueDetailIdAsync(int elevArtContractValueDetailId);
    }

    public partial class PictureService
    {
        protected readonly IRepository<LocalizedProperty> _localizedPropertyRepository;

        public PictureService(IRepository<Picture> pictureRepository, IRepository<LocalizedProperty> localizedPropertyRepository)
            : this(pictureRepository)
        {
            _localizedPropertyRepository = localizedPropertyRepository;
        }

        /// <summary>The PDF of a contract value instalment: the PDF picture stored at one of its (per language) virtual paths.</summary>
        public Task<Picture> GetPdfPictureByElevArtContractValueDetailIdAsync(int elevArtContractValueDetailId) =>
            GetPdfPictureByLocalizedPathAsync("elev_art_contract_value_detail", elevArtContractValueDetailId, "virtual_physical_path");

        /// <summary>The signed PDF of a contract value instalment: the PDF picture stored at one of its signed virtual paths.</summary>
        public Task<Picture> GetSignedPdfPictureByElevArtContractValueDetailIdAsync(int elevArtContractValueDetailId) =>
            GetPdfPictureByLocalizedPathAsync("elev_art_contract_value_detail", elevArtContractValueDetailId, "signed_virtual_physical_path");

        /// <summary>The PDF picture whose virtual path is one of the localized values of the entity's path property; null when none.</summary>
        protected virtual async Task<Picture> GetPdfPictureByLocalizedPathAsync(string localeKeyGroup, int entityId, string localeKey)
        {
            if (_localizedPropertyRepository == null)
                return null;

            var paths = await _localizedPropertyRepository.Table
                .Where(lp => lp.LocaleKeyGroup == localeKeyGroup && lp.EntityId == entityId && lp.LocaleKey == localeKey)
                .Select(lp => lp.LocaleValue)
                .ToListAsync();
            if (!paths.Any())
                return null;

            return await _pictureRepository.Table
                .FirstOrDefaultAsync(picture => picture.MimeType == MimeTypes.ApplicationPdf && paths.Contains(picture.VirtualPath));
        }
    }
}

namespace Nop.Services.Localization
{
    public partial interface ILocalizationService
    {
        Task SaveLocalizedValueAsync<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId) where T : BaseEntity, ILocalizedEntity;
    }

    public partial class LocalizationService
    {
        /// <summary>Saves the entity's localized value of the property for the language (as the localized entity service does).</summary>
        public Task SaveLocalizedValueAsync<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId) where T : BaseEntity, ILocalizedEntity =>
            new LocalizedEntityService(_localizedPropertyRepository).SaveLocalizedValueAsync(entity, keySelector, localeValue, languageId);
    }
}
