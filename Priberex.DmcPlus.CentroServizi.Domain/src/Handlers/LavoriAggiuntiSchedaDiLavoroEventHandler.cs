/*
 * Moves a work sheet (scheda di lavoro) forward automatically after work has been added to it, if
 * its centre's configuration asks for that. HandleAsync loads the scheda from the event id. It
 * then reaches the scheda's centre and that centre's configuration through chained BindAsync
 * calls. The scheda is moved only if all of these hold: the configuration exists, its flag is on,
 * the scheda is still Inserita, its appointment is today and it has at least one job. In that case
 * the centre's initial addetto is assigned and the scheda is saved.
 */
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.Infrastructure.Services;
using NodaTime;
using System;
using System.Threading;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers;

public sealed class LavoriAggiuntiSchedaDiLavoroEventHandler : IHandleDomainEventAsync<LavoriAggiuntiSchedaDiLavoroEvent>
{
  private readonly IPoliciesService policiesService;
  private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
  private readonly ICentroRepository centroRepository;
  private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
  private readonly IAddettoRepository addettoRepository;

  public LavoriAggiuntiSchedaDiLavoroEventHandler(IPoliciesService policiesService, ISchedaDiLavoroRepository schedaDiLavoroRepository, ICentroRepository centroRepository, IConfigurazioneCentroRepository configurazioneCentroRepository
    , IAddettoRepository addettoRepository)
  {
    this.policiesService = policiesService;
    this.schedaDiLavoroRepository = schedaDiLavoroRepository;
    this.centroRepository = centroRepository;
    this.configurazioneCentroRepository = configurazioneCentroRepository;
    this.addettoRepository = addettoRepository;
  }

  public async Task HandleAsync(LavoriAggiuntiSchedaDiLavoroEvent @event, CancellationToken cancellationToken = default)
  {
    // The whole lookup-and-save runs inside the concurrency retry policy, so each attempt reloads
    // the scheda and checks every condition again.
    await this.policiesService.RetryPolicyConcorrenza.ExecuteAsync(
      async () =>
      {
        // Read from the local clock inside the lambda, so a retry computes it again.
        var dataOdierna = LocalDate.FromDateTime(DateTime.Today);

        var schedaDiLavoro = await this.schedaDiLavoroRepository.FindAsync(Identity.From(@event.Id));
        var centro = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro schedaDiLavoro) => await this.centroRepository.FindAsync(schedaDiLavoro.IdCentro));

        await (await centro.BindAsync(async (Centro c) => await this.configurazioneCentroRepository.ConfigurazioneCentroAsync(c)))
          .IfHasValueDoAsync(async (ConfigurazioneCentro cc) =>
          {
            // The configuration is only reached through the scheda's centre, so the scheda is
            // present at this point.
            var scheda = schedaDiLavoro.ForceGetValue();
            if (cc.SpostaSchedeInStatoDaFareAutomaticamente && scheda.Stato == StatoSchedaDiLavoro.Inserita)
            {
              // A scheda without an appointment maps to LocalDate.MinIsoValue, which never equals
              // today, so it stays Inserita. An appointment dated yesterday is skipped too, as is
              // one for today with no jobs.
              if (scheda.Appuntamento.Match(
                    x => x.DataAppuntamento,
                    () => LocalDate.MinIsoValue) == dataOdierna
                  && scheda.Lavori.Count > 0)
              {
                // If the centre has no initial addetto, nothing is moved or saved.
                await (await centro.BindAsync(async (Centro c) => await this.addettoRepository.AddettoInizialeCentroAsync(c)))
                .IfHasValueDoAsync(async (Addetto a) =>
                {
                  // A DomainException from the move or the save is caught and dropped here, so the
                  // retry policy never sees it and the handler completes normally.
                  try
                  {
                    scheda.SpostaInVeicoliDaFare(a);
                    await this.schedaDiLavoroRepository.SaveAsync(scheda);
                  }
                  catch (DomainException)
                  {
                  }
                });
              }
            }
          });
      });
  }
}
