/*
 * Stores and queries Cliente aggregates through EF Core, building on an audited repository base
 * that raises domain events. Each lookup narrows the base query to one property. The CRM and ERP
 * lookups match an external code stored in a JSON column, and the id lookup skips soft-deleted
 * rows. Before an update, the base pre-update step runs and then the injected validator. After a
 * soft delete, ClienteSoftDeletedEvent is raised before the base post-delete step.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class ClienteRepository 
    : RaiseEventsAuditedEFRepository<Cliente>,
    IClienteRepository
{
    private readonly IClienteValidator clienteValidator;
    private readonly IJsonSerializerService jsonSerializerService;

    public ClienteRepository(
        IClienteValidator clienteValidator, IJsonSerializerService jsonSerializerService,
        IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
        this.clienteValidator = clienteValidator;
        this.jsonSerializerService = jsonSerializerService;
    }

    public async Task<Maybe<Cliente>> FindByCrmAsync(Centro centro, CodiceEsterno crmId)
    {
        // The code is wrapped in Maybe before serializing so its JSON has the same shape as the
        // stored CodiceCrm value. JsonContains then maps to PostgreSQL jsonb containment and
        // matches rows whose column contains that document.
        var condition = this.jsonSerializerService.Serialize(crmId.ToMaybe());

        return (await this.BuildBaseQuery(true).Where(e =>
                EF.Functions.JsonContains(e.CodiceCrm, condition) && e.IdProprieta == centro.IdProprieta)
                .FirstOrDefaultAsync())
            .ToMaybe();
    }

    public async Task<Maybe<Cliente>> FindByErpAsync(Centro centro, CodiceEsterno erpId)
    {
        // Uses the same containment matching as the CRM lookup, applied to the CodiceErp column.
        var condition = this.jsonSerializerService.Serialize(erpId.ToMaybe());

        return (await this.BuildBaseQuery(true).Where(e =>
                EF.Functions.JsonContains(e.CodiceErp, condition) && e.IdProprieta == centro.IdProprieta)
                .FirstOrDefaultAsync())
            .ToMaybe();
    }

    public async Task<Maybe<Cliente>> ClienteProprietaPerIdAsync(Identity id, Proprieta proprieta)
    {
        // Only rows that are not soft-deleted and belong to the given property match, so an id
        // from another property finds nothing.
        return (await this.BuildBaseQuery(true).FirstOrDefaultAsync(x => !x.Deleted
                        && x.IdProprieta == proprieta.Id
                        && x.Id == id))
            .ToMaybe();
    }

    protected override async Task OnBeforeUpdateAsync(Cliente aggregate)
    {
        // The base step runs before validation, and any exception the validator throws propagates
        // out of this hook.
        await base.OnBeforeUpdateAsync(aggregate);

        await this.clienteValidator.ValidateAsync(aggregate);
    }

    protected override async Task OnAfterSoftDeleteAsync(Cliente aggregate)
    {
        // The event is raised before the base post-delete step runs.
        await this.RaiseEventAsync(new ClienteSoftDeletedEvent(), aggregate);
        await base.OnAfterSoftDeleteAsync(aggregate);
    }
}
