/*
 * Applies a tyre-handling command to a work sheet. It looks up the current user's centre, the work
 * sheet by id within that centre, and the current employee, all through one validation context. It
 * then passes an action to that context's IfIsValidAsync. The action turns the command's tyre
 * lists into domain values, hands them to the work sheet and calls the caller-supplied save
 * function.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
///     Command per i servizi applicativi correlati a <see cref="SchedaDiLavoro" />.
/// </summary>
public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    /// <summary>
    /// The caller decides how the changed work sheet is persisted by passing saveFunction.
    /// </summary>
    private async Task GestisciPneumatici(GestisciPneumaticiCommand command,
        System.Func<SchedaDiLavoro, Task> saveFunction)
    {
        using var context = this.validator.CreateContext();
        // BindAsync chains the two lookups, so the work sheet is searched by id only within the
        // centre found for the current user.
        var schedaDiLavoro = await (await this.validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c =>
                await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        // This lookup runs even when the work sheet lookup failed, and it records its outcome on
        // the same context.
        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            // ForceGetValue here, and on the employee below, relies on the action being passed to
            // IfIsValidAsync.
            var schedaDiLavoroValida = schedaDiLavoro.ForceGetValue();
            // Sold and stored tyres each feed two sequences, one of positions and one of
            // destinations, and an entry missing a code is dropped only from that sequence. For
            // example, a sold tyre with a position but no destination appears only among
            // positions.
            schedaDiLavoroValida.GestisciPneumatici(
                command.PneumaticiSmontati.Select(x => (Identity.From(x.Id),
                    DestinazionePneumaticoSmontato.ParseCodice(x.CodiceDestinazione))),
                command.PneumaticiInUso.Select(x => (Identity.From(x.Id), x.CodiceDestinazione?.ToMaybe(DestinazionePneumaticoSmontato.ParseCodice) ?? new Nothing<DestinazionePneumaticoSmontato>())),
                command.PneumaticiVenduti.Select(x => (Identity.From(x.Id), x.CodicePosizione?.ToMaybe(PosizionePneumatico.ParseCodice) ?? new Nothing<PosizionePneumatico>()))
                    .Where(x => x.Item2 is Just<PosizionePneumatico>)
                    .Select(x => (x.Item1, x.Item2.ForceGetValue())),
                command.PneumaticiVenduti.Select(x => (Identity.From(x.Id), x.CodiceDestinazione?.ToMaybe(DestinazionePneumaticoSmontato.ParseCodice) ?? new Nothing<DestinazionePneumaticoSmontato>()))
                    .Where(x => x.Item2 is Just<DestinazionePneumaticoSmontato>)
                    .Select(x => (x.Item1, x.Item2.ForceGetValue())),
                command.PneumaticiInDeposito.Select(x => (Identity.From(x.Id),
                        x.CodicePosizione?.ToMaybe(PosizionePneumatico.ParseCodice) ?? new Nothing<PosizionePneumatico>(),
                        x.Ubicazione?.ToMaybe() ?? new Nothing<string>()))
                    .Where(x => x.Item2 is Just<PosizionePneumatico>)
                    .Select(x => (x.Item1, x.Item2.ForceGetValue(), x.Item3)),
                command.PneumaticiInDeposito.Select(x => (Identity.From(x.Id),
                        x.CodiceDestinazione?.ToMaybe(DestinazionePneumaticoSmontato.ParseCodice) ?? new Nothing<DestinazionePneumaticoSmontato>()))
                    .Where(x => x.Item2 is Just<DestinazionePneumaticoSmontato>)
                    .Select(x => (x.Item1, x.Item2.ForceGetValue())),
                addetto.ForceGetValue());
            // Saving happens inside the action, after the work sheet has been changed.
            await saveFunction.Invoke(schedaDiLavoroValida);
        });
    }

    /// <inheritdoc />
    public Task ModificaEseguitoLavori(ModificaEseguitoLavoroCommand command) => ModificaEseguitoLavoroAsync(command);

    /// <inheritdoc />
    public Task ModificaEseguitoLavoriAggiuntiDaTecnico(
        ModificaEseguitoLavoroCommand command) => ModificaEseguitoLavoroAggiuntoDaTecnicoAsync(command);
}
