/*
 * Stores and loads Veicolo aggregates through Entity Framework, on top of an audited repository
 * base that raises domain events. Lookups by CRM code, ERP code, plate or id are limited to one
 * property (IdProprieta). Each returns the first match, possibly null, wrapped with ToMaybe. Save
 * and update checks go through the injected IVeicoloValidator, and a soft delete raises a
 * VeicoloSoftDeletedEvent.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class VeicoloRepository :
    RaiseEventsAuditedEFRepository<Veicolo>,
    IVeicoloRepository
{
    private readonly IJsonSerializerService jsonSerializerService;
    private readonly IVeicoloValidator veicoloValidator;
    
    public VeicoloRepository(
        IJsonSerializerService jsonSerializerService,
        IVeicoloValidator veicoloValidator,
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
        this.jsonSerializerService = jsonSerializerService;
        this.veicoloValidator = veicoloValidator;
    }

    public async Task<Maybe<Veicolo>> FindByCrmAsync(Centro centro, CodiceEsterno crmId)
    {
        // The CRM code is wrapped in a Maybe and serialized to JSON, so the database can run a
        // JSON containment test against the CodiceCrm column.
        var condition = jsonSerializerService.Serialize(crmId.ToMaybe());
        var result = await BuildBaseQuery(true).Where(e => EF.Functions.JsonContains(e.CodiceCrm, condition) && e.IdProprieta == centro.IdProprieta)
            .FirstOrDefaultAsync();

        return result.ToMaybe();
    }
    
    public async Task<Maybe<Veicolo>> FindByErpAsync(Centro centro, CodiceEsterno erpId)
    {
        // Same approach as the CRM lookup, applied to the CodiceErp column.
        var condition = jsonSerializerService.Serialize(erpId.ToMaybe());
        var result = await BuildBaseQuery(true).Where(e => EF.Functions.JsonContains(e.CodiceErp, condition) && e.IdProprieta == centro.IdProprieta)
            .FirstOrDefaultAsync();

        return result.ToMaybe();
    }

    public async Task<Maybe<Veicolo>> FindByTarga(Centro centro, Targa targa)
    {
        // Soft-deleted vehicles are skipped, and only the first match within the centro's property
        // is returned.
        var result = await BuildBaseQuery(true).Where(v => v.Targa == targa && v.IdProprieta == centro.IdProprieta && !v.Deleted)
            .FirstOrDefaultAsync();

        return result.ToMaybe();
    }

    public async Task<Maybe<Veicolo>> VeicoloProprietaPerIdAsync(Identity id, Proprieta proprieta)
    {
        // Both the id and the owning property must match, so an id belonging to another property
        // yields no result.
        var result = await BuildBaseQuery(true).Where(x => !x.Deleted && x.IdProprieta == proprieta.Id && x.Id == id)
            .FirstOrDefaultAsync();

        return result.ToMaybe();
    }

    protected override async Task OnAfterSoftDeleteAsync(Veicolo aggregate)
    {
        // The event is raised before the base hook runs.
        await RaiseEventAsync(new VeicoloSoftDeletedEvent(), aggregate);

        await base.OnAfterSoftDeleteAsync(aggregate);
    }

    public async Task<IEnumerable<Veicolo>> FindVeicoliClienteAsync(Identity id)
    {
        // Returns every vehicle of the customer, with no property or Deleted filter.
        return await BuildBaseQuery(true)
            .Where(v => v.IdCliente == id)
            .ToListAsync();
    }
    
    /// <summary>
    /// Passes the validator's (result, id) pair through unchanged.
    /// </summary>
    public async Task<(bool result, Identity id)> PuoSalvare(Veicolo veicolo) =>
        await veicoloValidator.TryValidateAsync(veicolo);

    protected override async Task OnBeforeUpdateAsync(Veicolo aggregate)
    {
        // The base pre-update work runs before the aggregate is validated.
        await base.OnBeforeUpdateAsync(aggregate);

        await veicoloValidator.ValidateAsync(aggregate);
    }
}
