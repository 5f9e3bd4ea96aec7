/*
 * Copies the kilometres that a master check set for validation into the current mileage of the
 * vehicle tied to the event's work sheet. The handler finds the sheet, follows its vehicle id to
 * the vehicle, then updates and saves that vehicle. A missing sheet or vehicle leaves everything
 * unchanged.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Handlers;

public class ChilometriValidatiMasterCheckEventHandler :
    IHandleDomainEventAsync<ChilometriImpostatiDaMasterCheckPerValidazioneEvent>
{
    private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
    private readonly IVeicoloRepository veicoloRepository;
    private readonly IMasterCheckRepository masterCheckRepository;
    private readonly IAddettoRepository addettoRepository;

    public ChilometriValidatiMasterCheckEventHandler(
        ISchedaDiLavoroRepository schedaDiLavoroRepository,
        IVeicoloRepository veicoloRepository,
        IMasterCheckRepository masterCheckRepository,
        IAddettoRepository addettoRepository)
    {
        this.schedaDiLavoroRepository = schedaDiLavoroRepository;
        this.veicoloRepository = veicoloRepository;
        this.masterCheckRepository = masterCheckRepository;
        this.addettoRepository = addettoRepository;
    }

    /// <summary>
    /// The event's Id names the work sheet, not the vehicle. The vehicle is reached through the
    /// sheet's IdVeicolo, which falls back to Identity.Empty when the sheet has none.
    /// </summary>
    public async Task HandleAsync(ChilometriImpostatiDaMasterCheckPerValidazioneEvent @event, CancellationToken cancellationToken = default)
    {
        var schedaDiLavoro = await schedaDiLavoroRepository.FindAsync(Identity.From(@event.Id));
        var veicolo = await schedaDiLavoro.BindAsync(async (SchedaDiLavoro x) => await veicoloRepository.FindAsync(x.IdVeicolo.Else(Identity.Empty)));
        // Kilometri.From wraps the raw event value only when a vehicle was found, because it runs
        // inside the lambda.
        await veicolo.IfHasValueDoAsync(async (Veicolo x) => await AggiornaChilometriAttualiVeicolo(x, Kilometri.From(@event.Chilometri)));

    }
    /// <summary>
    /// Changes the loaded vehicle and saves it through the same repository it was read from, with
    /// no retry policy around the save.
    /// </summary>
    private async Task AggiornaChilometriAttualiVeicolo(Veicolo veicolo, Kilometri chilometri)
    {

        veicolo.AggiornaChilometriAttuali(chilometri);
        await veicoloRepository.SaveAsync(veicolo);
    }
}
