/*
 * Part of SchedaDiLavoroCommandService that turns incoming query-model data into domain objects,
 * and creates or reassigns SchedaDiLavoro aggregates. The three private helpers map tyre lists and
 * an appointment, resolving brand, bridge and operator through repositories one record at a time.
 * The public commands all follow one pattern. They open a validator context and resolve each
 * needed aggregate as a Maybe. Dependent lookups are chained with BindAsync and CombineAsync, so a
 * missing input skips the lookups after it. Building and saving happen only inside
 * context.IfIsValidAsync, and the context is disposed when the using block ends.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Application.Services.Commands;
using NodaTime;
using NodaTime.Extensions;

using CentroDiServizio = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro;
using Cliente = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente;
using Proprieta = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta;
using Addetto = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto;
using Veicolo = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo;
using TemplateMasterCheck = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck;
using ApiPneumaticoDeposito = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ApiPneumaticoDeposito;
using ApiPneumaticoInUso = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ApiPneumaticoInUso;
using Appuntamento = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento;
using SchedaDiLavoro = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using CategoriaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CategoriaPneumatico;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico;
using PneumaticoInDeposito = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoInDeposito;
using PneumaticoInUso = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoInUso;
using PneumaticoBase = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PneumaticoBase;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
    {
        /// <summary>
        /// Maps each stored tyre in input order. Brand lookups are awaited one after another, so N
        /// tyres cost N sequential repository calls.
        /// </summary>
        private async Task<IEnumerable<ApiPneumaticoDeposito>> CreaPneumaticiInDeposito(IEnumerable<PneumaticoInDeposito> pneumatici)
        {
            List<ApiPneumaticoDeposito> result = new List<ApiPneumaticoDeposito>();
            foreach(var pneumatico in pneumatici)
            {
                var usura = GetUsuraPneumatico(pneumatico);
                var misura = GetMisuraPneumatico(pneumatico);
                var marca = await marcaPneumaticoRepository.FindByNomeOrAltroAsync(pneumatico.Marca);
                var categoria = CategoriaPneumatico.ParseFromNullable(pneumatico.Categoria);
                var posizione = PosizionePneumatico.ParseFromNullable(pneumatico.Posizione);
                // A null, empty or whitespace DOT becomes Nothing rather than a Maybe holding a
                // blank string, e.g. "  " gives Nothing.
                Maybe<string> dot = string.IsNullOrWhiteSpace(pneumatico.Dot) ? new Nothing<string>() : pneumatico.Dot.ToMaybe();
                // The destination of a dismounted tyre is never set here. Only storage data such
                // as rim type and location is carried over from the input.
                var api = new ApiPneumaticoDeposito(marca, pneumatico.Modello.ToMaybe(), categoria, pneumatico.Cai.ToMaybe(), misura, dot, posizione, usura, new Nothing<DestinazionePneumaticoSmontato>(), TipoCerchioPneumatico.ParseFromNullable(pneumatico.TipoCerchio), pneumatico.Ubicazione.ToMaybe());
                result.Add(api);
            }
            return result;
        }

        /// <summary>
        /// Same mapping as CreaPneumaticiInDeposito, minus the rim type, location and destination,
        /// which ApiPneumaticoInUso does not take.
        /// </summary>
        private async Task<IEnumerable<ApiPneumaticoInUso>> CreaPneumaticiInUso(IEnumerable<PneumaticoInUso> pneumatici)
        {
            List<ApiPneumaticoInUso> result = new List<ApiPneumaticoInUso>();
            foreach (var pneumatico in pneumatici)
            {
                var usura = GetUsuraPneumatico(pneumatico);
                var marca = await marcaPneumaticoRepository.FindByNomeOrAltroAsync(pneumatico.Marca);
                var misura = GetMisuraPneumatico(pneumatico);
                var posizione = PosizionePneumatico.ParseFromNullable(pneumatico.Posizione);
                Maybe<string> dot = string.IsNullOrWhiteSpace(pneumatico.Dot) ? new Nothing<string>() : pneumatico.Dot.ToMaybe();
                var api = new ApiPneumaticoInUso(marca, pneumatico.Modello.ToMaybe(), CategoriaPneumatico.ParseFromNullable(pneumatico.Categoria), pneumatico.Cai.ToMaybe(), misura, dot, posizione, usura);
                result.Add(api);
            }
            return result;
        }

        /// <summary>
        /// Converts a contract appointment into the domain value object. Bridge and operator are
        /// resolved by text within the given centre, and only their Ids are kept.
        /// </summary>
        private async Task<Appuntamento> CreaAppuntamento(CentroDiServizio centro, Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.Appuntamento appuntamento)
        {
            Maybe<LocalDate> dataRestituzione = new Nothing<LocalDate>();
            Maybe<LocalTime> oraRestituzione = new Nothing<LocalTime>();
            if (appuntamento.DataRestituzione.HasValue)
            {
                // The single return timestamp is split into a date here and a time of day just
                // below. Both come from the same value, so both are set or both stay Nothing.
                dataRestituzione = appuntamento.DataRestituzione.Value.ToLocalDateTime().Date.ToMaybe();
            }

            if (appuntamento.DataRestituzione.HasValue)
            {
                oraRestituzione = appuntamento.DataRestituzione.Value.ToLocalDateTime().TimeOfDay.ToMaybe();
            }

            Maybe<Identity> idPonte = new Nothing<Identity>();
            // The bridge is looked up by name within this centre. A blank name or no match leaves
            // idPonte as Nothing.
            if (!string.IsNullOrWhiteSpace(appuntamento.PonteAssegnato))
            {
                (await ponteRepository.FindByNome(centro, appuntamento.PonteAssegnato))
                    .IfHasValueDo(x =>
                    {
                        idPonte = x.Id.ToMaybe();
                    });
            }

            Maybe<Identity> idAddetto = new Nothing<Identity>();
            // As with the bridge, the operator is matched by surname and name. A blank or
            // unmatched value leaves idAddetto as Nothing.
            if (!string.IsNullOrWhiteSpace(appuntamento.AddettoAssegnato))
            {
                (await addettoRepository.FindByCognomeNome(centro, appuntamento.AddettoAssegnato))
                    .IfHasValueDo(x =>
                    {
                        idAddetto = x.Id.ToMaybe();
                    });
            }

            // The appointment date is always present, and its time of day is always wrapped as a
            // value. The customer acceptance type is always left Nothing.
            return new Appuntamento(
                appuntamento.DataAppuntamento.ToLocalDateTime().Date, 
                appuntamento.DataAppuntamento.ToLocalDateTime().TimeOfDay.ToMaybe(),
                dataRestituzione,
                oraRestituzione,
                idAddetto,
                idPonte,
                new Nothing<TipoAccettazioneCliente>());
        }

        /// <summary>
        /// Creates a card starting from a client, with no vehicle, and returns the new card's Guid.
        /// </summary>
        public async Task<Guid> CreaSchedaDiLavoroAsync(CreaSchedaDiLavoroDaClienteCommand command)
        {
            using (var context = validator.CreateContext())
            {
                var centro = await validator.CentroDaUtenteCorrenteAsync(context);
                // The client lookup runs only if the current user's Proprieta resolved. Otherwise
                // BindAsync skips it and cliente stays empty.
                var cliente = await (await validator.ProprietaDaUtenteCorrenteAsync(context))
                        .BindAsync(async p => await validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));
                // CombineAsync runs the template lookup only when both centre and client exist,
                // and Unwrap flattens the nested Maybe. An empty vehicle is passed because this
                // card starts from a client.
                var templateMasterCheckPredefinito = (await centro.CombineAsync(cliente, async (c, cl) => await validator.TemplateMasterCheckPredefinitoAsync(context, c, cl, new Nothing<Veicolo>()))).Unwrap();
                var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

                return await context.IfIsValidAsync(async () =>
                {
                    // The ForceGetValue calls sit inside this callback, so they run only when
                    // IfIsValidAsync runs it. Moving them outside would read Maybe values that may
                    // be Nothing.
                    var schedaDiLavoro = await schedaDiLavoroFactory.CreaAsync(centro.ForceGetValue(), cliente.ForceGetValue(), addetto.ForceGetValue(), templateMasterCheckPredefinito.ForceGetValue(), false);

                    // The appointment is stamped with the server's local clock at creation. For
                    // example, 14:32 today gives today's date with time 14:32.
                    var now = LocalDateTime.FromDateTime(DateTime.Now);
                    schedaDiLavoro.AggiornaAppuntamento(new Appuntamento(now.Date, now.TimeOfDay.ToMaybe()));

                    // Saving comes after the appointment is attached, so the stored card already
                    // carries it.
                    await schedaDiLavoroRepository.SaveAsync(schedaDiLavoro);
                    return schedaDiLavoro.Id.Value;
                });
            }
        }

        public async Task<Guid> CreaSchedaDiLavoroAsync(CreaSchedaDiLavoroDaVeicoloCommand command)
        {
            using (var context = validator.CreateContext())
            {
                var centro = await validator.CentroDaUtenteCorrenteAsync(context);
                // Proprieta is kept in a variable because both the vehicle lookup and the client
                // lookup need it.
                var proprieta = await validator.ProprietaDaUtenteCorrenteAsync(context); 
                
                var veicolo = await proprieta
                    .BindAsync(async p => await validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.IdVeicolo), p));
                
                // The client is not taken from the command but from the vehicle's IdCliente. It is
                // resolved within the same Proprieta, so the card's client follows the vehicle.
                var cliente =(await proprieta.CombineAsync(veicolo, async (p, v) => await validator.ClienteProprietaPerIdAsync(context, v.IdCliente, p))).Unwrap();
                
                // Unlike the client-based overload, the vehicle Maybe is passed here so the
                // template lookup can take it into account.
                var templateMasterCheckPredefinito = (await centro.CombineAsync(cliente, async (c, cl) => await validator.TemplateMasterCheckPredefinitoAsync(context, c, cl, veicolo))).Unwrap();
                var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

                return await context.IfIsValidAsync(async () =>
                {
                    // This factory overload also takes the vehicle, placed before the client.
                    var schedaDiLavoro = await schedaDiLavoroFactory.CreaAsync(centro.ForceGetValue(), 
                        veicolo.ForceGetValue(), cliente.ForceGetValue(), addetto.ForceGetValue(), templateMasterCheckPredefinito.ForceGetValue(), false);

                    var now = LocalDateTime.FromDateTime(DateTime.Now);
                    schedaDiLavoro.AggiornaAppuntamento(new Appuntamento(now.Date, now.TimeOfDay.ToMaybe()));

                    await schedaDiLavoroRepository.SaveAsync(schedaDiLavoro);
                    return schedaDiLavoro.Id.Value;
                });
            }
        }

        /// <summary>
        /// Reassigns an existing card to another client. The card is found by id only within the
        /// current user's centre.
        /// </summary>
        public async Task CambiaClienteSchedaDiLavoroAsync(CambiaClienteSchedaDiLavoroCommand command)
        {
            using (var context = validator.CreateContext())
            {
                var centro = await validator.CentroDaUtenteCorrenteAsync(context);

                var cliente = await (await validator.ProprietaDaUtenteCorrenteAsync(context))
                        .BindAsync(async p => await validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

                // The card lookup depends only on the centre. The client and operator lookups run
                // independently of it, and any failure is left for IfIsValidAsync to act on.
                var schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));

                var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

                await context.IfIsValidAsync(async () =>
                {
                    var scheda = schedaDiLavoro.ForceGetValue();
                    // The current operator is passed along with the new client to ImpostaCliente.
                    scheda.ImpostaCliente(cliente.ForceGetValue(), addetto.ForceGetValue());

                    // The changed card is saved only inside the valid branch. On failed validation
                    // nothing is written.
                    await schedaDiLavoroRepository.SaveAsync(scheda);
                });
            }
        }
    }
}
