/*
 * Applies command edits to a job card that belongs to the current user's centre. The edits cover
 * whether additional jobs are done, the customer and internal notes, accepting, refusing or
 * postponing a detected problem, completing the jobs, and the privacy-notice signature. Each
 * method opens a validation context and resolves the centre, the card and any other entities
 * through the validator as Maybe values. It then does its work inside IfIsValidAsync, where it
 * forces those values, calls one domain method on the aggregate and saves it through the
 * repository.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    /// <summary>
    /// Marks the additional jobs of a job card of the current user's centre as done or not done.
    /// </summary>
    public async Task ModificaEseguitoLavoriAddizionali(ModificaEseguitoLavoroCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
        // The card is looked up only by binding on the centre, so the card must belong to the
        // current user's centre.
        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        Maybe<Addetto> addetto = await validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            // The Maybe values are forced only inside the IfIsValidAsync callback, after every
            // lookup above has run against the same context.
            SchedaDiLavoro schedaDiLavoroForzato = schedaDiLavoro.ForceGetValue();

            foreach (var id in command.Ids)
            {
                // As for the planned jobs, the job's assigned worker is credited, else the current
                // user's worker.
                var idAddetto = schedaDiLavoroForzato.LavoriAddizionali.FirstOrDefault(x => x.Id == Identity.From(id))?.IdAddettoAssegnato ?? new Nothing<Identity>();
                // This lookup goes through the repository rather than the validator, so an
                // assigned worker missing from the centre adds nothing to the context. It leaves
                // addettoAssegnato empty, and the Else below falls back to the current user's
                // worker.
                var addettoAssegnato = await idAddetto.BindAsync(x => this.addettoRepository.AddettoCentroPerIdAsync(x, centro.ForceGetValue()));

                schedaDiLavoroForzato.VariaStatoEseguitoLavoroAddizionale(Identity.From(id), command.Eseguito, addettoAssegnato.Else(addetto.ForceGetValue()));
            }
            // The aggregate is saved once, after every id in the command has been applied. An
            // empty Ids list still triggers a save.
            await schedaDiLavoroRepository.SaveAsync(schedaDiLavoroForzato);
        });
    }
    
    public async Task ModificaNoteClienteAsync(ModificaNoteCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<SchedaDiLavoro> schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        Maybe<Addetto> addetto = await validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro schedaDiLavoroForzato = schedaDiLavoro.ForceGetValue();
            // The note may be null in the command and is parsed by ParseFromNullable. The current
            // user's worker is passed along with it.
            schedaDiLavoroForzato.AggiornaNoteCliente(Note.ParseFromNullable(command.Note), addetto.ForceGetValue());
            await schedaDiLavoroRepository.SaveAsync(schedaDiLavoroForzato);
        });
    }
    
    /// <summary>
    /// Unlike the customer notes, internal notes need no worker, so no worker lookup is added to
    /// the context.
    /// </summary>
    public async Task ModificaNoteInterneAsync(ModificaNoteCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<SchedaDiLavoro> schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro schedaDiLavoroForzato = schedaDiLavoro.ForceGetValue();
            schedaDiLavoroForzato.AggiornaNoteInterne(Note.ParseFromNullable(command.Note));
            await schedaDiLavoroRepository.SaveAsync(schedaDiLavoroForzato);
        });
    }
    
    public async Task ImpostaProblemaRilevatoAccettatoAsync(ModificaProblemiRilevatiCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaLavoro), c));
        Maybe<Addetto> addettoCorrente = await validator.AddettoDaUtenteCorrenteAsync(context);
        // The worker and the bay are optional. When the id is null, the value is Nothing with no
        // validator call. When an id is given, the validator must find it within the current
        // centre.
        Maybe<Addetto> addetto = command.DettaglioLavoro.IdAddetto != null ? await centro.BindAsync(async c => await validator.AddettoCentroPerIdAsync(context, Identity.From(command.DettaglioLavoro.IdAddetto.GetValueOrDefault()), c)) : new Nothing<Addetto>();
        Maybe<Ponte> ponte = command.DettaglioLavoro.IdPonte != null ? await centro.BindAsync(async c => await validator.PonteCentroPerIdAsync(context, Identity.From(command.DettaglioLavoro.IdPonte.GetValueOrDefault()), c)) : new Nothing<Ponte>();
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro scheda = schedaDiLavoro.ForceGetValue();
            // A null, empty or whitespace change code gives Nothing. Any other code is parsed
            // here, inside the valid block, rather than checked through the context.
            Maybe<ModificaCambioLavoro> cambioLavoro = !string.IsNullOrWhiteSpace(command.DettaglioLavoro.CodiceCambioLavoro) ? ModificaCambioLavoro.Parse(command.DettaglioLavoro.CodiceCambioLavoro).ToMaybe() : new Nothing<ModificaCambioLavoro>();
            // A detail id equal to Guid.Empty is passed as Identity.Empty instead of being
            // wrapped. A null unit price or quantity becomes an empty Maybe through FromNullable
            // and ToMaybe.
            scheda.ModificaProblemaRilevatoAccettato(
                Identity.From(command.IdProblemaRilevato),
                command.DettaglioLavoro.Id == Guid.Empty ? Identity.Empty : Identity.From(command.DettaglioLavoro.Id),
                command.DettaglioLavoro.Descrizione,
                Note.ParseFromNullable(command.DettaglioLavoro.Commento),
                Importo.FromNullable(command.DettaglioLavoro.PrezzoUnitario).ToMaybe(),
                Quantita.FromNullable(command.DettaglioLavoro.Quantita).ToMaybe(),
                addetto,
                ponte,
                addettoCorrente.ForceGetValue(),
                cambioLavoro
            );
            await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    /// <summary>
    /// The same command type is used for accepted problems. Only the problem id and the response
    /// code are read here; the detail fields are ignored.
    /// </summary>
    public async Task ImpostaProblemaRilevatoRifutatoOPosticipatoAsync(ModificaProblemiRilevatiCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<SchedaDiLavoro> schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaLavoro), c));
        Maybe<Addetto> addetto = await validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro scheda = schedaDiLavoro.ForceGetValue();
            scheda.ModificaProblemaRilevatoRifutatoOPosticipato(
                Identity.From(command.IdProblemaRilevato),
                TipoRispostaProblemaRilevato.ParseCodice(command.Risposta),
                addetto.ForceGetValue()
            );
            await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
    
    public async Task CompletaLavoriAsync(CompletaLavoriCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<SchedaDiLavoro> schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));
        Maybe<Addetto> addetto = await validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro scheda = schedaDiLavoro.ForceGetValue();
            // Completion is recorded against the current user's worker.
            scheda.CompletaLavori(addetto.ForceGetValue());
            await schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }

    public async Task ModificaFirmaAsync(ModificaFirmaSchedaDiLavoroCommand command)
    {
        using IValidationContext context = validator.CreateContext();
        Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
        Maybe<Proprieta> proprieta = await validator.ProprietaDaUtenteCorrenteAsync(context);
        Maybe<SchedaDiLavoro> schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));
        // The customer is resolved from the current user's property using the card's IdCliente.
        // CombineAsync needs both the property and the card, and Unwrap flattens the nested Maybe
        // into a single Maybe<Cliente>.
        Maybe<Cliente> cliente = (await proprieta.CombineAsync(schedaDiLavoro, async (p, sl) => await validator.ClienteProprietaPerIdAsync(context, sl.IdCliente, p))).Unwrap();
        Maybe<Addetto> addetto = await validator.AddettoDaUtenteCorrenteAsync(context);
        await context.IfIsValidAsync(async () =>
        {
            SchedaDiLavoro scheda = schedaDiLavoro.ForceGetValue();
            Cliente? clienteValore = cliente.ForceGetValue();
            // The branches follow the nullable AccettazioneInformativaPrivacy. With true and
            // RinnovaAccettazione, the acceptance is renewed. With true alone, it is accepted.
            // With false, a refusal is recorded. With null, the notice is cancelled and the card
            // is marked as not communicated. RinnovaAccettazione is read only when acceptance is
            // true.
            if (command.RinnovaAccettazione && command.AccettazioneInformativaPrivacy == true)
            {
                clienteValore.RinnovaAccettazioneInformativaPrivacy(command.Firma);
                scheda.ImpostaInformativaPrivacyComunicata(addetto.ForceGetValue());
                // The customer and the card are separate aggregates saved one after the other,
                // customer first.
                await clienteRepository.SaveAsync(clienteValore);
                await schedaDiLavoroRepository.SaveAsync(scheda);
            }
            else if (command.AccettazioneInformativaPrivacy == true)
            {
                clienteValore.AccettaInformativaPrivacy(command.Firma);
                scheda.ImpostaInformativaPrivacyComunicata(addetto.ForceGetValue());
                await clienteRepository.SaveAsync(clienteValore);
                await schedaDiLavoroRepository.SaveAsync(scheda);
            }
            else if (command.AccettazioneInformativaPrivacy == false)
            {
                // For a refusal, the signature is passed as a Maybe, unlike the two acceptance
                // branches, which pass it directly.
                clienteValore.NonAccettaInformativaPrivacy(command.Firma.ToMaybe());
                scheda.ImpostaInformativaPrivacyComunicata(addetto.ForceGetValue());
                await clienteRepository.SaveAsync(clienteValore);
                await schedaDiLavoroRepository.SaveAsync(scheda);
            }
            else
            {
                // The null case is the only one that needs no signature and calls
                // ImpostaInformativaPrivacyNonComunicata on the card.
                clienteValore.AnnullaComunicazioneInformativaPrivacy();
                scheda.ImpostaInformativaPrivacyNonComunicata(addetto.ForceGetValue());
                await clienteRepository.SaveAsync(clienteValore);
                await schedaDiLavoroRepository.SaveAsync(scheda);
            }
        });
    }
}
