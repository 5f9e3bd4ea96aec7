/*
 * Carries a client's changed type onto every work sheet of that client. HandleAsync loads the
 * client from the event id and does nothing if it is absent. It then lists the identities of the
 * client's schede and, for each one, reloads it, applies ModificaTipoCliente and saves.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Services;
using System.Threading;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers;

public class ModificatoTipoClienteEventHandler : IHandleDomainEventAsync<ModificatoTipoClienteEvent>
{
  private readonly IClienteRepository clienteRepository;
  private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
  private readonly IPoliciesService policiesService;

  public ModificatoTipoClienteEventHandler(IClienteRepository clienteRepository, ISchedaDiLavoroRepository schedaDiLavoroRepository, IPoliciesService policiesService)
  {
    this.clienteRepository = clienteRepository;
    this.schedaDiLavoroRepository = schedaDiLavoroRepository;
    this.policiesService = policiesService;
  }

  public async Task HandleAsync(ModificatoTipoClienteEvent @event, CancellationToken cancellationToken = default)
  {
    await (await this.clienteRepository.FindAsync(Identity.From(@event.Id)))
      .IfHasValueDoAsync(async (Cliente c) =>
      {
        // The id list is read once, outside any retry, so a scheda created after this read is not
        // updated here.
        foreach (var idSchedaCliente in await this.schedaDiLavoroRepository.FindIdentitySchedeDiLavoroClienteAsync(c.Id))
        {
          // Each scheda has its own retry scope, so a concurrency conflict repeats only that
          // scheda's reload and save, while schede already saved stay saved.
          await this.policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
          {
            // FindAsyncAndForceReload is called on every attempt, so a retry starts from a fresh
            // read rather than from the instance that failed to save.
            await (await this.schedaDiLavoroRepository.FindAsyncAndForceReload(idSchedaCliente))
            .IfHasValueDoAsync(async (SchedaDiLavoro s) =>
            {
              s.ModificaTipoCliente(c);
              await this.schedaDiLavoroRepository.SaveAsync(s);
            });
          });
        }
      });
  }
}
