/*
 * Copies a changed vehicle's data onto every work sheet that references that vehicle. HandleAsync
 * loads the vehicle from the event id and does nothing if it is missing. It then lists the
 * vehicle's scheda identities and, for each one, reloads the scheda under its own concurrency
 * retry, updates it and saves.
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

public class ModificatoTipoVeicoloEventHandler : IHandleDomainEventAsync<ModificatoTipoVeicoloEvent>
{
  private readonly IVeicoloRepository veicoloRepository;
  private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
  private readonly IPoliciesService policiesService;

  public ModificatoTipoVeicoloEventHandler(IVeicoloRepository veicoloRepository, ISchedaDiLavoroRepository schedaDiLavoroRepository, IPoliciesService policiesService)
  {
    this.veicoloRepository = veicoloRepository;
    this.schedaDiLavoroRepository = schedaDiLavoroRepository;
    this.policiesService = policiesService;
  }

  public async Task HandleAsync(ModificatoTipoVeicoloEvent @event, CancellationToken cancellationToken = default)
  {
    await (await this.veicoloRepository.FindAsync(Identity.From(@event.Id)))
      .IfHasValueDoAsync(async (Veicolo v) =>
      {
        // The vehicle is loaded only once, so every scheda, and every retry, receives the same
        // vehicle snapshot.
        foreach (var idSchedaVeicolo in await this.schedaDiLavoroRepository.FindIdentitySchedeDiLavoroVeicoloAsync(v.Id))
        {
          await this.policiesService.RetryPolicyConcorrenza.ExecuteAsync(async () =>
          {
            await (await this.schedaDiLavoroRepository.FindAsyncAndForceReload(idSchedaVeicolo))
            .IfHasValueDoAsync(async (SchedaDiLavoro s) =>
            {
              // Kilometres and next inspection date come through Bind on the optional
              // Informazioni, so a vehicle without Informazioni passes empty values for both. The
              // type is wrapped with ToMaybe.
              s.AggiornaDatiDalVeicolo(
                v.Informazioni.Bind(x => x.KilometriAttuali),
                v.Informazioni.Bind(x => x.DataProssimaRevisione),
                v.Tipo.ToMaybe());
              // The save sits inside the retried lambda, so a conflict reloads this one scheda and
              // applies the update again.
              await this.schedaDiLavoroRepository.SaveAsync(s);
            });
          });
        }
      });
  }
}
