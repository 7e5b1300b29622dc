/*
 * Manages elevator quotes: it numbers new quotes, lists them with filters, finds them by several
 * keys, changes their status and copies approvals from a contract onto its quote. The listing
 * reads the current customer from the work context and checks their role through the customer
 * service, which decides which quotes they see. Numbering reads its start value from the plugin
 * settings. The contract repository is joined to find the quote a contract points to. The
 * contract-based updates chain: the one-argument overload finds the quote and marks it contracted,
 * then the two-argument overload merges the approvals and saves through the plain quote update.
 */
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Configuration;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// elev_quote service
/// </summary>
public partial class ElevQuoteService : IElevQuoteService
{
    #region Fields

    private readonly ICustomerService _customerService;
    private readonly IRepository<elev_contract> _elevContractRepository;
    private readonly IRepository<elev_quote> _elevQuoteRepository;
    private readonly ISettingService _settingService;
    /// <summary>
    /// The work context is used only by the listing, to learn who is asking.
    /// </summary>
    private readonly IWorkContext _workContext;

    #endregion

    #region Ctor

    public ElevQuoteService(ICustomerService customerService,
                            IRepository<elev_quote> elevQuoteRepository,
                            IWorkContext workContext,
                            IRepository<elev_contract> elevContractRepository,
                            ISettingService settingService)
    {
        _customerService = customerService;
        _elevContractRepository = elevContractRepository;
        _elevQuoteRepository = elevQuoteRepository;
        _settingService = settingService;
        _workContext = workContext;
    }

    #endregion

    public virtual async Task<string> GenerateQuoteNumberAsync()
    {
        // A start number in the settings sets the numbering; without one the numbers come from the Ids.
        var startNumber = (await _settingService.LoadSettingAsync<EevatorSettings>()).QuoteStartNumber;
        // Every stored QuoteId is loaded into memory and handed to NextNumber with the start
        // number; a null result falls through to the Id-based numbering below.
        var nextNumber = ElevNumbering.NextNumber(startNumber, await _elevQuoteRepository.Table.Select(q => q.QuoteId).ToListAsync());
        if (nextNumber != null)
            return nextNumber;

        // All quotes are loaded only to find the largest Id. An empty table gives 0, so the first
        // number is built from 1.
        var quoteIds = (await _elevQuoteRepository.GetAllAsync(query => query)).Select(e => e.Id).ToArray();
        var maxId = quoteIds.Length > 0 ? quoteIds.Max() : 0;

        // Worked examples: maxId 41 gives "42", padded to "E00042". maxId 1234566 gives "1234567",
        // which has seven digits, so only its last four are kept: "E4567". A six-digit value such
        // as 123456 is already longer than five, so PadLeft leaves it unchanged and the result is
        // "E123456".
        var s = (maxId + 1).ToString();
        if (s.Length > 6)
        {
            s = s[^4..];
            s = "E" + s;
        }
        else
        {
            s = "E" + s.PadLeft(5, '0');
        }

        return s;
    }

    public virtual async Task DeleteElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.DeleteAsync(elevQuote);
    }

    public virtual async Task DeleteOldElevQuotesBeforeYearsAsync(int years)
    {
        // The cutoff is now minus the given years, and quotes created at or before it are removed.
        // With 0 years every quote created up to this moment is removed, and a negative count
        // moves the cutoff into the future.
        var oldDate = DateTime.UtcNow.AddYears(-years);
        var oldQuotes = await _elevQuoteRepository.GetAllAsync(query =>
        {
            return from eq in query
                where eq.CreatedOnUtc <= oldDate
                select eq;
        });
        await _elevQuoteRepository.DeleteAsync(oldQuotes, false);
    }

    public virtual async Task<IPagedList<elev_quote>> GetAllElevQuotesAsync(int customerId = 0,
        string quoteId = null, DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
        string searchText = null, int storeId = 0, int pageIndex = 0, int pageSize = int.MaxValue,
        bool? overrideApprovedByCustomer = null, bool? overrideApprovedByOwner = null)
    {
        // The customer is loaded again by Id so that CustomAttributes is read from the stored
        // record.
        var currCustomer = await _customerService
            .GetCustomerByIdAsync((await _workContext.GetCurrentCustomerAsync()).Id);

        var isAdmin = await _customerService.IsInCustomerRoleAsync(await _workContext.GetCurrentCustomerAsync(),
            NopCustomerDefaults.AdministratorsRoleName);

        // The owner test looks for that text anywhere in the attribute string. The "== true" makes
        // a null string count as not an owner.
        var isOwner = currCustomer.CustomAttributes?.Contains("elev_company_id=n1") == true;

        // A filter applies only when its argument is given. Administrators and owners see every
        // quote; any other customer sees only their own.
        var query = _elevQuoteRepository.Table;
        // This restriction and the customerId filter are combined. A plain customer who asks for
        // another customer's Id therefore gets an empty page, not that customer's quotes.
        if (!isAdmin && !isOwner)
            query = query.Where(x => x.CustomerId == currCustomer.Id);
        if (customerId > 0)
            query = query.Where(x => x.CustomerId == customerId);
        if (!string.IsNullOrEmpty(quoteId))
            query = query.Where(x => x.QuoteId == quoteId);
        if (createdFromUtc.HasValue)
            query = query.Where(x => x.CreatedOnUtc >= createdFromUtc);
        if (createdToUtc.HasValue)
            query = query.Where(x => x.CreatedOnUtc <= createdToUtc);
        if (!string.IsNullOrEmpty(searchText))
            query = query.Where(x => x.QuoteId.Contains(searchText) || x.Title.Contains(searchText) || x.HeaderTitle.Contains(searchText));
        if (storeId > 0)
            query = query.Where(x => x.StoreId == storeId);
        // A null flag leaves approval unfiltered; true or false keeps only the quotes with that
        // exact value.
        if (overrideApprovedByCustomer != null)
            query = query.Where(x => x.ApprovedByCustomer == overrideApprovedByCustomer);
        if (overrideApprovedByOwner != null)
            query = query.Where(x => x.ApprovedByOwner == overrideApprovedByOwner);

        // Deleted quotes are left out; the newest come first.
        return await query.Where(x => !x.Deleted).OrderByDescending(x => x.CreatedOnUtc).ThenByDescending(x => x.Id)
            .ToPagedListAsync(pageIndex, pageSize);
    }

    public virtual async Task<elev_quote> GetQuoteByQuoteIdAsync(string elevQuoteId)
    {
        // When several quotes share the same QuoteId, the first row returned wins.
        return (await _elevQuoteRepository.GetAllAsync(query =>
        {
            return from eq in query
                where eq.QuoteId.Equals(elevQuoteId)
                select eq;
        })).FirstOrDefault();
    }

    public virtual async Task<elev_quote> GetElevQuoteByIdAsync(int elevQuoteId)
    {
        return await _elevQuoteRepository.GetByIdAsync(elevQuoteId);
    }

    /// <summary>
    /// Unlike the paged listing, this does not leave out quotes marked Deleted, and it does not
    /// restrict by the current customer.
    /// </summary>
    public virtual async Task<IList<elev_quote>> GetElevQuotesByCustomerIdAsync(int customerId)
    {
        return (await _elevQuoteRepository.GetAllAsync(query =>
        {
            return from eq in query
                where eq.CustomerId == customerId
                select eq;
        })).ToList();
    }

    /// <summary>
    /// This also does not check Deleted, so a deleted quote approved by the owner can still be
    /// returned.
    /// </summary>
    public virtual async Task<elev_quote> GetLatestQuoteReadyForSignByCustomerIdAsync(int customerId)
    {
        // Only quotes ready for signing (approved by the owner) count, and the newest by creation
        // time is returned, or null if there is none.
        return await (from eq in _elevQuoteRepository.Table
            where eq.CustomerId == customerId && eq.ApprovedByOwner
            orderby eq.CreatedOnUtc descending
            select eq).FirstOrDefaultAsync();
    }

    public virtual async Task InsertElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.InsertAsync(elevQuote);
    }

    public virtual async Task UpdateElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.UpdateAsync(elevQuote);
    }

    public virtual async Task ChangeStatusAsync(elev_quote elevQuote, string status)
    {
        // Any other status only replaces the text, and the approval flags are left as they were;
        // nothing here clears them.
        elevQuote.Status = status;
        // The owner's acceptance is the quote's owner approval, given in the owner's role.
        if (status == EevatorDefaults.StatusAcceptedByOwner)
        {
            elevQuote.ApprovedByOwner = true;
            elevQuote.LastApprovedByRole = EevatorDefaults.QuoteApprovalRoleOwner;
        }

        await UpdateElevQuoteAsync(elevQuote);
    }

    /// <summary>
    /// Null comes back when the contract does not exist or points to no stored quote.
    /// </summary>
    public virtual async Task<elev_quote> GetElevQuoteByContractIdAsync(int elevContractId)
    {
        // The link stands on the contract (its QuoteId), so the quote is found through the contract.
        return await (from eq in _elevQuoteRepository.Table
            join ec in _elevContractRepository.Table on eq.Id equals ec.QuoteId
            where ec.Id == elevContractId
            select eq).FirstOrDefaultAsync();
    }

    public virtual async Task UpdateElevQuoteAsync(elev_contract elevContract)
    {
        // The customer's step on the contract moves its quote on: the quote is now under contract.
        var elevQuote = await GetElevQuoteByContractIdAsync(elevContract.Id);
        // With no linked quote the call ends without saving anything, so the contract's state is
        // not mirrored.
        if (elevQuote == null)
            return;

        elevQuote.Status = EevatorDefaults.StatusContracted;
        // The status change is not saved here; it is stored together with the merged approvals by
        // the overload's single update.
        await UpdateElevQuoteAsync(elevContract, elevQuote);
    }

    public virtual async Task UpdateElevQuoteAsync(elev_contract elevContract, elev_quote elevQuote)
    {
        // The quote keeps the signatures its contract has.
        elevQuote.ApprovedByCustomer |= elevContract.ApprovedByCustomer;
        // Because of the OR, approvals can only be switched on. A quote already approved stays
        // approved when the contract is not, and an unapproved quote becomes approved when the
        // contract is.
        elevQuote.ApprovedByOwner |= elevContract.ApprovedByOwner;
        await UpdateElevQuoteAsync(elevQuote);
    }
}
