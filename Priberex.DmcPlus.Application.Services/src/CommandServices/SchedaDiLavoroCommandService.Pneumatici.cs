/*
 * Edits a tyre job on a work sheet and handles tyre management, as part of a partial command
 * service. ModificaLavoroPneumatici resolves the current user's centre, the work sheet, an
 * optional employee and bay, and the tyre brand, all through one shared validation context. It
 * then builds the tyre size and applies the change only when that context is valid. Both
 * GestisciPneumatici entry points hand a save callback to another GestisciPneumatici overload; the
 * second callback also refreshes the linked master check.
 */
using System;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    public async Task ModificaLavoroPneumatici(ModificaLavoroPneumaticiCommand command)
    {
        // Every lookup below records its outcome in this one context, so a single validity check
        // later covers all of them.
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);
        // The work sheet is looked up by its id together with the centre, so it is bound to the
        // current user's centre.
        var schedaDiLavoro = await centro.BindAsync(
            c => validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // A null or empty Guid means no employee was chosen and gives Nothing instead of a lookup
        // that could fail; the bay below works the same way.
        var addetto = command.IdAddetto is not null && command.IdAddetto != Guid.Empty ?
            await centro.BindAsync(
                c => validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddetto!.Value), c)) :
            new Nothing<Addetto>();

        var ponte = command.IdPonte is not null && command.IdPonte != Guid.Empty ?
            await centro.BindAsync(
                c => validator.PonteCentroPerIdAsync(context, Identity.From(command.IdPonte!.Value), c)) :
            new Nothing<Ponte>();
            

        var marca = await validator.MarcaPneumaticoDaIdAsync(context, Identity.From(command.IdMarca));

        var misuraPneumatico = new MisuraPneumatico(
            command.Larghezza.ToMaybe(QuantitaIntera.From),
            command.Rapporto.ToMaybe(QuantitaIntera.From),
            command.Diametro.ToMaybe(QuantitaIntera.From),
            command.IndiceCarico.ToMaybe(QuantitaIntera.From),
            IndiceVelocita.ParseFromNullable(command.ValoreIndiceVelocita));

        // The calls to ForceGetValue depend on this guard, because they run only after every
        // lookup above has been validated.
        await context.IfIsValidAsync(async () =>
        {
            schedaDiLavoro.ForceGetValue().ModificaLavoroPneumatici(
                Identity.From(command.Id),
                marca.ForceGetValue(),
                command.Modello?.ToMaybe() ?? new Nothing<string>(),
                command.Cai?.ToMaybe() ?? new Nothing<string>(),
                CategoriaPneumatico.ParseFromNullable(command.CodiceCategoria),
                misuraPneumatico,
                new Nothing<string>(),
                Note.ParseFromNullable(command.Commento),
                command.PrezzoUnitario.ToMaybe(Importo.From),
                QuantitaIntera.From(command.Quantita),
                addetto,
                ponte);

            await schedaDiLavoroRepository.SaveAsync(schedaDiLavoro.ForceGetValue());
        });
    }
    
    public async Task GestisciPneumatici(GestisciPneumaticiCommand command)
    {
        // In this variant the callback only saves the work sheet.
        await GestisciPneumatici(command, async s => await schedaDiLavoroRepository.SaveAsync(s));
    }

    public async Task GestisciPneumaticiEAggiornaMasterCheck(GestisciPneumaticiCommand command)
    {
        await GestisciPneumatici(
            command,
            async scheda =>
            {
                // The work sheet is saved first, so the master check below is updated from the
                // saved state.
                await schedaDiLavoroRepository.SaveAsync(
                    scheda,
                    new[] { typeof(SchedaDiLavoroPneumaticiGestitiEvent) });
                // The master check is updated and saved only if one exists for this work sheet;
                // otherwise nothing else happens.
                await (await masterCheckRepository.FindBySchedaDiLavoroAsync(scheda))
                    .IfHasValueDoAsync(async m =>
                    {
                        m.UpdatePneumatici(scheda);
                        await masterCheckRepository.SaveAsync(m);
                    });
            });
    }
}
}
