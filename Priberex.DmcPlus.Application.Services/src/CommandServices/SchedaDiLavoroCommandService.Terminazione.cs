/*
 * Carries out the work sheet commands that terminate a sheet, change its vehicle data and add jobs
 * to it. Each method opens a validation context and resolves the current user's centre, property,
 * employee and the target sheet through the validator, which returns optional values tied to that
 * context. The mutation runs only inside IfIsValidAsync. There ForceGetValue unwraps the resolved
 * values, and the sheet is saved through the repository once it has changed.
 */
namespace Priberex.DmcPlus.Application.Services.CommandServices;

using System;
using System.Linq;
using System.Threading.Tasks;

using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    public async Task SpostaSchedDiLavoroInVeicoliTerminatiAsync(SpostaSchedaDiLavoroInVeicoliTerminatiCommand command)
    {
        // The context is disposed when the method ends, so every validator call below has to
        // receive this same instance.
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
        var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);
        // BindAsync chains the sheet lookup on the centre, so the lookup runs only if the centre
        // resolved and only finds sheets belonging to that centre.
        var schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));
        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);
        // The client lookup needs both the sheet, for its IdCliente, and the property, so
        // CombineAsync joins them; Unwrap flattens the nested optional this produces.
        var cliente = (await schedaDiLavoro.CombineAsync(proprieta, async (s, p) => await this.validator.ClienteProprietaPerIdAsync(context, s.IdCliente, p))).Unwrap();

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // The configuration is read only inside the valid branch. Its two flags are passed to
            // TerminaSchedaDiLavoro and decide whether privacy notice acceptance and work
            // acceptance are required at termination.
            var configurazioneSistema = await this.configurazioneSistemaQuery.ConfigurazioneSistemaAsync();

            scheda.TerminaSchedaDiLavoro(
                cliente.ForceGetValue(),
                addetto.ForceGetValue(),
                configurazioneSistema.RichiediAccettazioneInformativaPrivacy,
                configurazioneSistema.RichiediAccettazioneLavori);

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task SpostaSchedDiLavoroInVeicoliTerminatiLightAsync(SpostaSchedaDiLavoroInVeicoliTerminatiCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
        var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);
        var schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));
        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);
        var cliente = (await schedaDiLavoro.CombineAsync(proprieta, async (s, p) => await this.validator.ClienteProprietaPerIdAsync(context, s.IdCliente, p))).Unwrap();

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // This preparation step, run before termination, is the only difference from the full
            // variant; the lookups, the configuration flags and the save are the same.
            scheda.PreparaPerTerminaLight();

            var configurazioneSistema = await this.configurazioneSistemaQuery.ConfigurazioneSistemaAsync();

            scheda.TerminaSchedaDiLavoro(
                cliente.ForceGetValue(),
                addetto.ForceGetValue(),
                configurazioneSistema.RichiediAccettazioneInformativaPrivacy,
                configurazioneSistema.RichiediAccettazioneLavori);

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task<RisultatoModificaVeicolo> ModificaVeicoloSchedaDiLavoroAsync(ModificaVeicoloCommand command, Guid idSchedaDiLavoro)
    {
        using var context = this.validator.CreateContext();

        var schedaDiLavoro = await (await this.validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));
        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        return await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // The vehicle is changed first. If the result reports no modification, that result is
            // returned unchanged and the sheet is neither updated nor saved.
            var risultatoModificaVeicolo = await veicoloCommandService.ModificaVeicoloConControlloDuplicazioneAsync(command);

            if (!risultatoModificaVeicolo.Modificato) return risultatoModificaVeicolo;

            // A missing mileage in the command is passed as Nothing rather than as a zero
            // Kilometri value.
            var km = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali.GetValueOrDefault()).ToMaybe() : new Nothing<Kilometri>();
            scheda.AggiornaDatiDalVeicolo(km, command.DataProssimaRevisione.ToMaybe(), TipoVeicolo.ParseCodice(command.Tipo).ToMaybe(), addetto.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);

            return risultatoModificaVeicolo;
        });
    }

    public async Task AggiungiLavori(AggiungiLavoriSchedaDiLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
        var schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        // Each job that carries an employee id gets its own lookup against the centre, so the same
        // id appearing in several jobs is resolved several times; jobs without an id add no entry.
        var addetti = await command.Lavori.Where(x => x.IdAddetto.HasValue).Select(x => x.IdAddetto.GetValueOrDefault()).ForEachAsync(async idAddetto => await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(idAddetto), c)));
        var ponti = await command.Lavori.Where(x => x.IdPonte.HasValue).Select(x => x.IdPonte.GetValueOrDefault()).ForEachAsync(async idPonte => await centro.BindAsync(async c => await this.validator.PonteCentroPerIdAsync(context, Identity.From(idPonte), c)));

        // Select is deferred, so Crea and the Parse calls run only when the sequence is
        // enumerated, not on this line. Each job gets the resolved employee and bridge whose id
        // equals its own; failed lookups compare as Identity.Empty, and when nothing matches,
        // Nothing is passed.
        var lavori = command.Lavori.Select(x => this.lavoroFactory.Crea(
            CategoriaLavoro.Parse(x.Categoria),
            x.Descrizione,
            Note.ParseFromNullable(x.Commento),
            x.PrezzoUnitario.ToMaybe(Importo.From),
            x.Quantita.ToMaybe(Quantita.From),
            addetti.FirstOrDefault(a => a.Match(d => d.Id, Identity.Empty) == Identity.From(x.IdAddetto.GetValueOrDefault())) ?? new Nothing<CentroServizi.Domain.Model.Aggregates.Addetto>(),
            ponti.FirstOrDefault(a => a.Match(d => d.Id, Identity.Empty) == Identity.From(x.IdPonte.GetValueOrDefault())) ?? new Nothing<CentroServizi.Domain.Model.Aggregates.Ponte>(),
            x.CambioStagionale));

        var cambioStagionale = command.Lavori.Any(l => l.CambioStagionale);

        // The current user's employee is passed alongside the new jobs when they are added to the
        // sheet.
        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            // The jobs are attached only after all employee, bridge and sheet lookups have left
            // the context valid.
            scheda.AggiungiLavori(lavori, addetto.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
}
