/*
 * Stores Allegato aggregates together with their file content. Saving writes the bytes through the
 * file service, records the returned size on the aggregate, and then persists the entity through
 * the audited, event-raising EF base repository. Removal deletes the stored file in the
 * pre-removal hook.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class AllegatoRepository : RaiseEventsAuditedEFRepository<Allegato>, IAllegatoRepository
{
    private readonly IFileService fileService;

    public AllegatoRepository(
        IDbContextAccess dbContextAccess,
        ICurrentUserInfoProvider currentUserInfoProvider,
        IDomainEventBus domainEventBus,
        IFileService fileService)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
        this.fileService = fileService;
    }

    public async Task SaveAsync(Allegato allegato, byte[] contenuto)
    {
        // The file is keyed by the aggregate's Id value plus its Estensione, and deletion uses the
        // same pair, so both must match between saving and removal.
        long dimensioneFile = await fileService.SalvaFileAsync(contenuto, allegato.Id.Value, allegato.Estensione);

        allegato.ImpostaDimensione(dimensioneFile);

        // This runs only after the file is written, so the persisted entity carries the size; if
        // writing throws, the entity is not saved.
        await base.SaveAsync(allegato);
    }

    protected override async Task OnBeforeRemoveAsync(Allegato aggregate)
    {
        // This is a synchronous call, so the method has nothing else to await.
        fileService.EliminaFile(aggregate.Id.Value, aggregate.Estensione);

        await Task.CompletedTask;
    }
}
