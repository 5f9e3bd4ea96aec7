/*
 * Runs the work-item commands for a scheda di lavoro: adding items entered by a technician,
 * deleting items and editing one item. Each method opens a validator context, resolves the centre
 * of the current user and then the scheda belonging to that centre. Any addetto or ponte ids are
 * looked up within the same centre. Lookups are chained with BindAsync on Maybe-style values, so
 * each one depends on the centre result. The aggregate is changed and saved through the repository
 * only inside IfIsValidAsync, so nothing is written unless the context is valid.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

using ModificaLavoroCommand = Priberex.DmcPlus.Application.Services.Commands.ModificaLavoroCommand;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    public async Task AggiungiLavoriAggiuntiDaTecnico(AggiungiLavoriSchedaDiLavoroCommand command)
    {
        // The context is disposed when the method returns, after the IfIsValidAsync callback has
        // been awaited, so every lookup and the save share it.
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // Only lines that carry an IdAddetto are looked up, each one scoped to the centre. The
        // results are later matched back to their lines by id, so a repeated id is simply looked
        // up again.
        var addetti = await command.Lavori
            .Where(x => x.IdAddetto.HasValue)
            .Select(x => x.IdAddetto.GetValueOrDefault())
            .ForEachAsync(async idAddetto => await centro.BindAsync(async c => await validator.AddettoCentroPerIdAsync(context, Identity.From(idAddetto), c)));

        // Ponte ids go through the same lookup-and-match steps as the addetti above.
        var ponti = await command.Lavori
            .Where(x => x.IdPonte.HasValue)
            .Select(x => x.IdPonte.GetValueOrDefault())
            .ForEachAsync(async idPonte => await centro.BindAsync(async c => await validator.PonteCentroPerIdAsync(context, Identity.From(idPonte), c)));

        // The factory calls are deferred by Select, so they run only when the aggregate enumerates
        // lavori inside the valid branch. A line whose id matches no resolved result falls back
        // through ?? to Nothing, because FirstOrDefault returns null.
        var lavori = command.Lavori
            .Select(x =>
                        lavoroAggiuntoDaTecnicoFactory.Crea(
                                                            CategoriaLavoro.Parse(x.Categoria),
                                                            x.Descrizione,
                                                            Note.ParseFromNullable(x.Commento),
                                                            x.PrezzoUnitario.ToMaybe(Importo.From),
                                                            x.Quantita.ToMaybe(Quantita.From),
                                                            addetti.FirstOrDefault(a => a.Match(d => d.Id, Identity.Empty) == Identity.From(x.IdAddetto.GetValueOrDefault())) ?? new Nothing<Addetto>(),
                                                            ponti.FirstOrDefault(a => a.Match(d => d.Id, Identity.Empty) == Identity.From(x.IdPonte.GetValueOrDefault())) ?? new Nothing<Ponte>()
                                            )
            );

        await context.IfIsValidAsync(async () =>
        {
            // ForceGetValue relies on the validity check to mean that the scheda lookup succeeded.
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.AggiungiLavoriAggiuntiDaTecnico(lavori);
                await schedaDiLavoroRepository.SaveAsync(scheda!);
        });
    }

    /// <summary>
    /// Shares the lookup flow with EliminaLavoroAggiuntoDaTecnico. Only the aggregate method called
    /// on the scheda differs.
    /// </summary>
    public async Task EliminaLavoro(EliminaLavoroSchedaDiLavoroCommand command)
    {
        using var context = validator.CreateContext();

        var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.EliminaLavoro(Identity.From(command.IdLavoro));
                await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task EliminaLavoroAggiuntoDaTecnico(EliminaLavoroSchedaDiLavoroCommand command)
    {
        using var context = validator.CreateContext();

        var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                                 .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.EliminaLavoroAggiuntoDaTecnico(Identity.From(command.IdLavoro));
                await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task ModificaLavoro(ModificaLavoroCommand command)
    {
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // A null or Guid.Empty IdAddetto skips the lookup and yields Nothing<Addetto>. For
        // example, IdAddetto = Guid.Empty clears the addetto instead of reporting an unknown one.
        var addetto = command.IdAddetto.HasValue && command.IdAddetto != Guid.Empty ?
            await centro.BindAsync(async c => await validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddetto.GetValueOrDefault()), c)) :
            new Nothing<Addetto>();

        var addettoEsecuzione = command.IdAddettoEsecuzione.HasValue && command.IdAddettoEsecuzione != Guid.Empty ?
            await centro.BindAsync(async c => await validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddettoEsecuzione.GetValueOrDefault()), c)) :
            new Nothing<Addetto>();

        var ponte = command.IdPonte.HasValue && command.IdPonte != Guid.Empty ?
            await centro.BindAsync(async c => await validator.PonteCentroPerIdAsync(context, Identity.From(command.IdPonte.GetValueOrDefault()), c)) :
            new Nothing<Ponte>();

        // A null, empty or whitespace CodiceCambioLavoro gives Nothing. Any other value goes
        // through Parse.
        var cambioLavoro = !string.IsNullOrWhiteSpace(command.CodiceCambioLavoro) ? 
            ModificaCambioLavoro.Parse(command.CodiceCambioLavoro).ToMaybe() : 
            new Nothing<ModificaCambioLavoro>();

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.ModificaLavoro(Identity.From(command.Id),
                          command.Descrizione,
                          Note.ParseFromNullable(command.Commento),
                          command.PrezzoUnitario.ToMaybe(Importo.From),
                          command.Quantita.ToMaybe(Quantita.From),
                          addetto,
                          ponte,
                          cambioLavoro);

            // The executor is changed only when IdAddettoEsecuzione resolved to an addetto. This
            // runs after ModificaLavoro, so both changes go out in the single save below.
            addettoEsecuzione.IfHasValueDo(a => scheda.ModificaEsecutoreLavoro(Identity.From(command.Id), a));

                await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
}
