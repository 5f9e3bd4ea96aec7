/*
 * Reads and queries SchedaDiLavoro aggregates stored in PostgreSQL, and raises a notification when
 * one is soft-deleted. Lookups by external code or vehicle serialize the wanted value wrapped in a
 * Maybe with the injected JSON serializer. They then match it with jsonb containment (@>) against
 * the JSON column, so the serialized shape must match how those columns are stored. The
 * dbContextAccess kept here is the same instance given to the base class, so direct DbSet queries
 * and base lookups share one context.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

using Microsoft.EntityFrameworkCore;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;

public class SchedaDiLavoroRepository : RaiseEventsAuditedEFRepository<SchedaDiLavoro>, ISchedaDiLavoroRepository
{
    private readonly IJsonSerializerService jsonSerializerService;
    private readonly IDbContextAccess dbContextAccess;

    public SchedaDiLavoroRepository(
        IJsonSerializerService jsonSerializerService,
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
        this.jsonSerializerService = jsonSerializerService;
        this.dbContextAccess = dbContextAccess;
    }

    /// <summary>
    /// Soft-deleted records are excluded by the explicit Deleted check.
    /// </summary>
    public async Task<Maybe<SchedaDiLavoro>> FindAsync(Identity id)
    {
        return await FindByQueryAsync(s => s.Id == id && !s.Deleted);
    }

    public async Task<Maybe<SchedaDiLavoro>> FindAsyncAndForceReload(Identity id)
    {
        var scheda = await FindAsync(id);

        // Reloads only when the record was found; otherwise the Nothing result is returned as is.
        if (scheda is not Nothing<SchedaDiLavoro>)
        {
            // ReloadAsync overwrites the tracked entity's values with the database row. The second
            // FindAsync then returns the aggregate from that refreshed state.
            await this.dbContextAccess.Entry(scheda.ForceGetValue()).ReloadAsync();
            return await this.FindAsync(id);
        }

        return scheda;
    }

    public async Task<Maybe<SchedaDiLavoro>> FindByCrmAsync(
        Centro centro,
        CodiceEsterno crmId)
    {
        // The code is wrapped with ToMaybe before serializing, so it matches a CodiceCrm column
        // that holds a serialized Maybe, not a bare code.
        var condition = this.jsonSerializerService.Serialize(crmId.ToMaybe());

        return await this.FindByQueryAsync(
            e => EF
                    .Functions
                    .JsonContains(e.CodiceCrm, condition)
                 && e.IdCentro == centro.Id);
    }

    public async Task<Maybe<SchedaDiLavoro>> FindByErpAsync(
        Centro centro,
        CodiceEsterno erpId)
    {
        var condition = this.jsonSerializerService.Serialize(erpId.ToMaybe());

        return await this.FindByQueryAsync(
            e => EF
                    .Functions
                    .JsonContains(e.CodiceErp, condition)
                 && e.IdCentro == centro.Id);
    }

    /// <summary>
    /// Unlike FindAsync, this adds no Deleted condition, so a soft-deleted record is found too.
    /// </summary>
    public async Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroByIdECentroAsync(Identity id, Centro centro)
    {
        return await this.FindByQueryAsync(v => v.Id == id
                                                && v.IdCentro == centro.Id);
    }

    public async Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroDeletedByIdECentroAsync(Identity id, Centro centro)
    {
        return await this.FindByQueryAsync(v => v.Deleted && v.Id == id && v.IdCentro == centro.Id);
    }

    /// <summary>
    /// Returns only identities, with no Deleted condition, so soft-deleted records are listed as
    /// well.
    /// </summary>
    public async Task<IEnumerable<Identity>> FindIdentitySchedeDiLavoroClienteAsync(Identity id)
    {
        return await this.dbContextAccess.GetDbSet<SchedaDiLavoro>()
            .Where(v => v.IdCliente == id)
            .Select(v => v.Id)
            .ToListAsync();
    }

    public async Task<IEnumerable<Identity>> FindIdentitySchedeDiLavoroVeicoloAsync(Identity id)
    {
        var condition = this.jsonSerializerService.Serialize(id.ToMaybe());

        return await this.dbContextAccess.GetDbSet<SchedaDiLavoro>()
            .Where(v => EF.Functions.JsonContains(v.IdVeicolo, condition))
            .Select(v => v.Id)
            .ToListAsync();
    }

    public async Task<IReadOnlyList<SchedaDiLavoro>> FindSchedeInStatoInseritaPerIdVeicolo(Identity idVeicolo)
    {
        var condition = this.jsonSerializerService.Serialize(idVeicolo.ToMaybe());

        return (await this.BuildBaseQuery(true)
                .Where(s => EF.Functions.JsonContains(s.IdVeicolo, condition))
                .Where(s => s.Stato == StatoSchedaDiLavoro.Inserita)
                .ToListAsync()).AsReadOnly();
    }

    public async Task<bool> CiSonoSchedeInLavorazionePerVeicolo(Identity idVeicolo)
    {
        var condition = this.jsonSerializerService.Serialize(idVeicolo.ToMaybe());

        // True as soon as one record for the vehicle is in DaFare, InSvolgimento or
        // LavoriAddizionali.
        return await this.BuildBaseQuery(true)
            .Where(s => EF.Functions.JsonContains(s.IdVeicolo, condition))
            .Where(s => s.Stato == StatoSchedaDiLavoro.DaFare
                        || s.Stato == StatoSchedaDiLavoro.InSvolgimento
                        || s.Stato == StatoSchedaDiLavoro.LavoriAddizionali)
            .AnyAsync();
    }

    protected override async Task OnAfterSoftDeleteAsync(SchedaDiLavoro aggregate)
    {
        // A missing ErpVersion or CrmVersion is sent as null in the event. The event is raised
        // before the base soft-delete handling runs.
        await this.RaiseEventAsync(new SchedaDiLavoroNotificaHostEvent(
            aggregate.IdCentro.Value,
            aggregate.ErpVersion.Match(x => x, () => null),
            aggregate.CrmVersion.Match(x => x, () => null)),
            aggregate);

        await base.OnAfterSoftDeleteAsync(aggregate);
    }

    public async Task<IEnumerable<SchedaDiLavoro>> FindConVecchieFoto()
    {
        // In jsonb containment an empty object is contained by any object. So this pattern matches
        // every record whose Foto.Value is a JSON object, whatever keys it holds.
        var valoreVuoto = "{\"Value\":{\"CondizioniVeicolo\":{\"Foto\": {\"Value\":{}}}}}";

        return await this.dbContextAccess.GetDbSet<SchedaDiLavoro>()
            .Where(v => EF.Functions.JsonContains(
                v.IspezioneVeicolo,
                valoreVuoto))
            .ToListAsync();
    }
}
