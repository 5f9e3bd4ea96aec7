/*
 * Three command handlers that change work items on a work sheet (scheda di lavoro) belonging to
 * the current user's centre. The first two edit an existing item and the third adds a tyre item.
 * Each one opens a validation context, looks up the centre and then the sheet and other referenced
 * entities through the validator, builds value objects from the command, and changes and saves the
 * sheet inside context.IfIsValidAsync. Every lookup shares the same context, so one lookup that
 * fails should stop the aggregate from being changed or saved.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    public async Task ModificaLavoroAggiuntoDaTecnico(ModificaLavoroCommand command)
    {
        // The context is disposed at the end of the method, and every validator call below records
        // its outcome against this same instance.
        using var context = this.validator.CreateContext();
        Maybe<Centro> centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        // The sheet is looked up only when a centre was found, and by both id and centre. If there
        // is no centre, the result stays empty and no lookup is made.
        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // A null id and Guid.Empty are treated alike. For example, IdAddetto = Guid.Empty gives
        // Nothing and skips the lookup, so an optional reference that is left blank is never a
        // validation error.
        Maybe<Addetto> addetto = command.IdAddetto is null || command.IdAddetto == Guid.Empty ? new Nothing<Addetto>() : await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddetto!.Value), c));
        Maybe<Addetto> addettoEsecuzione = command.IdAddettoEsecuzione is null || command.IdAddettoEsecuzione == Guid.Empty ? new Nothing<Addetto>() : await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddettoEsecuzione!.Value), c));
        Maybe<Ponte> ponte = command.IdPonte is null || command.IdPonte == Guid.Empty ? new Nothing<Ponte>() : await centro.BindAsync(async c => await this.validator.PonteCentroPerIdAsync(context, Identity.From(command.IdPonte!.Value), c));
        // A blank or whitespace-only code means no change to the work type. Any other code is
        // parsed, and the parse result is turned into a Maybe.
        Maybe<ModificaCambioLavoro> cambioLavoro = string.IsNullOrWhiteSpace(command.CodiceCambioLavoro) ? new Nothing<ModificaCambioLavoro>() : ModificaCambioLavoro.Parse(command.CodiceCambioLavoro).ToMaybe();

        await context.IfIsValidAsync(async () =>
        {
            // ForceGetValue expects the sheet lookup to have produced a value; here it is only
            // reached inside the validity guard.
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.ModificaLavoroAggiuntoDaTecnico(
                Identity.From(command.Id),
                command.Descrizione,
                Note.ParseFromNullable(command.Commento),
                command.PrezzoUnitario.ToMaybe(Importo.From),
                command.Quantita.ToMaybe(Quantita.From),
                addetto,
                ponte,
                cambioLavoro);
            // The executor is changed in a separate aggregate call after the main edit, and only
            // when an executor id was given and resolved; both changes are then saved together.
            addettoEsecuzione.IfHasValueDo(a => scheda.ModificaEsecutoreLavoroAggiuntoDaTecnico(Identity.From(command.Id), a));
            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    /// <summary>
    /// Same flow as ModificaLavoroAggiuntoDaTecnico, except that it calls the additional-work
    /// methods of the sheet.
    /// </summary>
    public async Task ModificaLavoroAddizionale(ModificaLavoroCommand command)
    {
        using var context = this.validator.CreateContext();
        Maybe<Centro> centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        Maybe<Addetto> addetto = command.IdAddetto is null || command.IdAddetto == Guid.Empty ? new Nothing<Addetto>() : await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddetto!.Value), c));
        Maybe<Addetto> addettoEsecuzione = command.IdAddettoEsecuzione is null || command.IdAddettoEsecuzione == Guid.Empty ? new Nothing<Addetto>() : await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddettoEsecuzione!.Value), c));
        Maybe<Ponte> ponte = command.IdPonte is null || command.IdPonte == Guid.Empty ? new Nothing<Ponte>() : await centro.BindAsync(async c => await this.validator.PonteCentroPerIdAsync(context, Identity.From(command.IdPonte!.Value), c));
        Maybe<ModificaCambioLavoro> cambioLavoro = string.IsNullOrWhiteSpace(command.CodiceCambioLavoro) ? new Nothing<ModificaCambioLavoro>() : ModificaCambioLavoro.Parse(command.CodiceCambioLavoro).ToMaybe();

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.ModificaLavoroAddizionale(
                Identity.From(command.Id),
                command.Descrizione,
                Note.ParseFromNullable(command.Commento),
                command.PrezzoUnitario.ToMaybe(Importo.From),
                command.Quantita.ToMaybe(Quantita.From),
                addetto,
                ponte,
                cambioLavoro);
            // As above, the executor update runs only if addettoEsecuzione holds a value.
            addettoEsecuzione.IfHasValueDo(a => scheda.ModificaEsecutoreLavoroAddizionale(Identity.From(command.Id), a));
            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
    
    public async Task AggiungiLavoroPneumatici(CreaLavoroPneumaticiCommand command)
    {
        using var context = this.validator.CreateContext();
        Maybe<Centro> centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro.BindAsync(async c => await this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        Maybe<Addetto> addetto = command.IdAddetto is null || command.IdAddetto == Guid.Empty ? new Nothing<Addetto>() : await centro.BindAsync(async c => await this.validator.AddettoCentroPerIdAsync(context, Identity.From(command.IdAddetto!.Value), c));
        Maybe<Ponte> ponte = command.IdPonte is null || command.IdPonte == Guid.Empty ? new Nothing<Ponte>() : await centro.BindAsync(async c => await this.validator.PonteCentroPerIdAsync(context, Identity.From(command.IdPonte!.Value), c));
        // The brand lookup has no blank-id check, unlike the optional references above.
        Maybe<MarcaPneumatico> marca = await this.validator.MarcaPneumaticoDaIdAsync(context, Identity.From(command.IdMarca));
        
        // Each tyre-size part is optional on its own, so a partial size such as a width with no
        // diameter is still built.
        var misuraPneumatico = new MisuraPneumatico(
            command.Larghezza.ToMaybe(QuantitaIntera.From),
            command.Rapporto.ToMaybe(QuantitaIntera.From),
            command.Diametro.ToMaybe(QuantitaIntera.From),
            command.IndiceCarico.ToMaybe(QuantitaIntera.From),
            IndiceVelocita.ParseFromNullable(command.ValoreIndiceVelocita)
        );

        // The staff member tied to the current user is looked up in the same context and passed as
        // the final argument.
        Maybe<Addetto> addettoCorrente = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();
            scheda.AggiungiLavoroPneumatici(
                marca.ForceGetValue(),
                command.Modello ?.ToMaybe() ?? new Nothing<string>(),
                command.Cai ?.ToMaybe() ?? new Nothing<string>(),
                CategoriaPneumatico.ParseFromNullable(command.CodiceCategoria),
                misuraPneumatico,
                new Nothing<string>(),
                Note.ParseFromNullable(command.Commento),
                command.PrezzoUnitario.ToMaybe(Importo.From),
                QuantitaIntera.From(command.Quantita),
                addetto,
                ponte,
                addettoCorrente.ForceGetValue()
            );
            // Saving happens only inside the validity guard, after the aggregate has been changed.
            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
}
