using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial interface IElevAdminModelFactory
    {
        /// <summary>
        /// Prepare the quote statuses (EevatorDefaults "Quote Statuses"); the value is the status itself
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="selectedPosition">Position (from 1) of the status selected where the model has none yet; 0 for none</param>
        Task PrepareElevQuoteStatusAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, int selectedPosition = 0);

        /// <summary>
        /// Prepare the installation contract statuses (<see cref="ElevContractStatus"/>)
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="addSpecialItems">Whether to insert the first special item for the default value</param>
        Task PrepareContractStatusesAsync(IList<SelectListItem> items, bool addSpecialItems = true);
    }

    public partial class ElevAdminModelFactory
    {
        public virtual async Task PrepareElevQuoteStatusAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, int selectedPosition = 0)
        {
            ArgumentNullException.ThrowIfNull(items);

            var statuses = new[]
            {
                EevatorDefaults.StatusPending, EevatorDefaults.StatusWaitingApprovalOwner, EevatorDefaults.StatusAcceptedByOwner,
                EevatorDefaults.StatusWaiting_for_signature, EevatorDefaults.StatusBackFromCustomer, EevatorDefaults.StatusContracted,
                EevatorDefaults.StatusClosed, EevatorDefaults.StatusArchived
            };
            for (var i = 0; i < statuses.Length; i++)
                items.Add(new SelectListItem(statuses[i], statuses[i], i + 1 == selectedPosition));

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, null, string.Empty);
        }

        public virtual async Task PrepareContractStatusesAsync(IList<SelectListItem> items, bool addSpecialItems = true)
        {
            ArgumentNullException.ThrowIfNull(items);

            foreach (var status in Enum.GetValues<ElevContractStatus>())
                items.Add(new SelectListItem(status.ToString(), ((int)status).ToString()));

            await PrepareDefaultItemAsync(items, addSpecialItems);
        }
    }
}
