using Microsoft.AspNetCore.Http;
using Nop.Plugin.FenriNia.Eevator.Models;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Represents a customer import service
    /// </summary>
    public partial interface ICustomerImportService
    {

        /// <summary>
        /// Import customers from XLSX file
        /// </summary>
        /// <param name="file">Uploaded file</param>
        /// <param name="settings">Import settings</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task ImportCustomersAsync(IFormFile file, ImportSettingsModel settings);

    }
}
