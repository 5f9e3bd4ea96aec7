/*
 * Reads work-card rows (SchedaDiLavoroView) through the EFQuery base and turns them into query
 * models for a service center. Each query method starts from BuildQuery(), adds filters that EF
 * Core translates to PostgreSQL (ILIKE text search and JSON containment), then loads the rows
 * asynchronously. The daily-view method loads one combined result set and splits it in memory into
 * titled groups; which groups appear depends on the center's light flag and the user's role. Other
 * methods fetch a single summary, a paged archive, id lists filtered by state and date, and a
 * yearly mileage estimate for a vehicle. The static Projection turns a loaded row into the summary
 * model after the database call, and the JSON serializer is the only extra dependency.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using NodaTime;
using SchedaDiLavoroViewQueryResources = Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL.Resources.SchedaDiLavoroViewQuery;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class SchedaDiLavoroViewQuery : EFQuery<SchedaDiLavoroView>, ISchedaDiLavoroViewQuery
{
    /// <summary>
    /// Used only by the mileage estimate, to serialize a vehicle identity into the JSON value
    /// matched against the stored IdVeicolo column.
    /// </summary>
    private readonly IJsonSerializerService jsonSerializerService;

    public SchedaDiLavoroViewQuery(IDbContextAccess dbContextAccess, IJsonSerializerService jsonSerializerService) :
        base(dbContextAccess)
    {
        this.jsonSerializerService = jsonSerializerService;
    }

    /// <summary>
    /// Runs a single database query and builds the groups from that one list. A non-light center
    /// with a Tecnico user gets three groups. Every other case, including any role in a light
    /// center, goes to the else branch, which gives two groups for light centers and eight
    /// otherwise.
    /// </summary>
    public async Task<QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>> SchedeDiLavoroDelGiornoAsync(
        Centro centro, ConfigurazioneCentro configurazioneCentro, Addetto addetto,
        GruppoRiepiloghiSchedaDiLavoroQueryParameters parameters)
    {
        // The order of the AddRange calls below sets the order of the groups in the result.
        var gruppi = new List<GruppoRiepiloghiSchedaDiLavoroQueryModel>();
        var data = parameters.Data;

        // Deleted cards and cards of other centers are excluded before any optional filter is
        // added.
        var query = BuildQuery()
            .Where(x => !x.Deleted && x.IdCentro == centro.Id);

        if (!string.IsNullOrWhiteSpace(parameters.SearchText))
        {
            // Splitting on single spaces drops empty entries, so "AB12  rossi" gives two
            // fragments. Each fragment adds its own Where, which ANDs the fragments together,
            // while one fragment may match any of the four columns case-insensitively. The foreach
            // variable is fresh on each pass, so each filter keeps its own fragment.
            string[] searchTexts = parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var searchTextFragment in searchTexts)
            {
                query = query
                    .Where(x => EF.Functions.ILike(x.Targa, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DenominazioneCliente, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DescrizioneVeicolo, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DescrizioneLavori, $"%{searchTextFragment}%"));
            }
        }

        if (parameters.IdAddetto != null)
        {
            // The unwrapped value goes into a local, so the expression captures a plain value and
            // not the nullable parameter.
            var idAddetto = parameters.IdAddetto.Value;

            // A worker matches a card if it is the card's assigned worker or appears in any of the
            // six id lists.
            query = query
                .Where(x => x.IdAddettoAssegnato == idAddetto ||
                            x.IdsAddettiAssegnatiLavori.Contains(idAddetto) ||
                            x.IdsAddettiEsecuzioneLavori.Contains(idAddetto) ||
                            x.IdsAddettiAssegnatiLavoriAggiuntiDalTecnico.Contains(idAddetto) ||
                            x.IdsAddettiEsecuzioneLavoriAggiuntiDalTecnico.Contains(idAddetto) ||
                            x.IdsAddettiAssegnatiLavoriAddizionali.Contains(idAddetto) ||
                            x.IdsAddettiEsecuzioneLavoriAddizionali.Contains(idAddetto));
        }

        if (parameters.IdPonte != null)
        {
            var idPonte = parameters.IdPonte.Value;

            // A match on the card's own assigned value or on any of the three id lists is enough.
            query = query
                .Where(x => x.IdPonteAssegnato == idPonte ||
                            x.IdsPontiAssegnatiLavori.Contains(idPonte) ||
                            x.IdsPontiAssegnatiLavoriAddizionali.Contains(idPonte) ||
                             x.IdsPontiAssegnatiLavoriAggiuntiDalTecnico.Contains(idPonte));
        }

        if (!centro.UsaVersioneLight && addetto.Ruolo == RuoloAddetto.Tecnico)
        {
            // This query alone sets the order, by appointment date then time. The in-memory Where
            // calls below keep that order inside each group.
            var schedeTecnico = await query
                .Where(x => x.Stato == StatoSchedaDiLavoro.DaFare ||
                            x.Stato == StatoSchedaDiLavoro.InSvolgimento ||
                            x.Stato == StatoSchedaDiLavoro.LavoriAddizionali)
                .OrderBy(x => x.DataAppuntamento)
                .ThenBy(x => x.OraAppuntamento)
                .ToListAsync();
            
            // These filters and the Select(Projection) calls below are deferred. They run over the
            // already loaded list when a group's sequence is enumerated, not here, and they make
            // no further database call.
            var schedeTecnicoDaFare = schedeTecnico
                .Where(x => x.Stato == StatoSchedaDiLavoro.DaFare);
            var schedeTecnicoInSvolgimento = schedeTecnico
                .Where(x => x.Stato == StatoSchedaDiLavoro.InSvolgimento);
            var schedeTecnicoLavoriAddizionali = schedeTecnico
                .Where(x => x.Stato == StatoSchedaDiLavoro.LavoriAddizionali);
            
            gruppi.AddRange(new[]
            {
                new GruppoRiepiloghiSchedaDiLavoroQueryModel
                {
                    Titolo = SchedaDiLavoroViewQueryResources.VeicoliDaFare,
                    Tipo = RuoloAddetto.Tecnico.Codice,
                    RiepiloghiSchedaDiLavoro = schedeTecnicoDaFare
                        .Select(Projection)
                },
                new GruppoRiepiloghiSchedaDiLavoroQueryModel
                {
                    Titolo = SchedaDiLavoroViewQueryResources.VeicoliInSvolgimento,
                    Tipo = RuoloAddetto.Tecnico.Codice,
                    RiepiloghiSchedaDiLavoro = schedeTecnicoInSvolgimento
                        .Select(Projection)
                },
                new GruppoRiepiloghiSchedaDiLavoroQueryModel
                {
                    Titolo = SchedaDiLavoroViewQueryResources.LavoriAddizionali,
                    Tipo = RuoloAddetto.Tecnico.Codice,
                    RiepiloghiSchedaDiLavoro = schedeTecnicoLavoriAddizionali
                        .Select(Projection)
                },
            });
        }
        else
        {
            // This builds the window around the reference day D. With NumeroGiorniPassati 3 and
            // NumeroGiorniFuturi 7, dataMinima is D-3 and dataMassima is D+7.
            var dataMinima = data.PlusDays(-configurazioneCentro.NumeroGiorniPassati);
            var dataMassima = data.PlusDays(configurazioneCentro.NumeroGiorniFuturi);

            // The database filter is the union of every group condition below, so one round trip
            // loads all the cards any group needs. Inserita cards are kept if their appointment
            // falls in the window or is missing. InConsegna cards have no date limit. Terminata
            // cards are kept only when DataTermine falls on D; .Date drops the time part.
            var schedeTecnicoAccettatore = await query
                .Where(x => x.Stato == StatoSchedaDiLavoro.DaFare ||
                            x.Stato == StatoSchedaDiLavoro.InSvolgimento ||
                            x.Stato == StatoSchedaDiLavoro.LavoriAddizionali ||
                            (x.Stato == StatoSchedaDiLavoro.Inserita &&
                             x.DataAppuntamento > data &&
                             x.DataAppuntamento <= dataMassima) ||
                            (x.Stato == StatoSchedaDiLavoro.Inserita &&
                             (x.DataAppuntamento == default(LocalDate?) ||
                              x.DataAppuntamento <= data &&
                              x.DataAppuntamento >= dataMinima)) ||
                            x.Stato == StatoSchedaDiLavoro.InConsegna ||
                            (x.Stato == StatoSchedaDiLavoro.Terminata &&
                             x.DataTermine.HasValue &&
                             x.DataTermine.Value.Date == data))
                .OrderBy(x => x.DataAppuntamento)
                .ThenBy(x => x.OraAppuntamento)
                .ToListAsync();
            
            // The in-memory conditions repeat parts of the database filter. If the filter above is
            // narrowed, the matching group quietly loses cards, so the two must change together.
            var schedeTecnicoAccettatoreFuture = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.Inserita &&
                    x.DataAppuntamento > data &&
                    x.DataAppuntamento <= dataMassima);
            // Because && binds tighter than ||, this reads as "within D-3..D" or "no appointment
            // date". Cards with no date therefore land in the day's group and never in the future
            // one.
            var schedeTecnicoAccettatorePassateODaFare = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.Inserita &&
                    (x.DataAppuntamento <= data &&
                     x.DataAppuntamento >= dataMinima ||
                     x.DataAppuntamento == default(LocalDate?)));
            var schedeTecnicoAccettatoreDaFare = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.DaFare);
            var schedeTecnicoAccettatoreInSvolgimento = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.InSvolgimento);
            var schedeTecnicoAccettatoreLavoriAddizionali = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.LavoriAddizionali);
            var schedeTecnicoAccettatoreInConsegna = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.InConsegna);
            // OrderByDescending in LINQ to Objects is stable. Cards with the same date keep the
            // ascending time order set by the database query.
            if (configurazioneCentro.InvertiOrdinamentoSchedeInConsegna)
            {
                schedeTecnicoAccettatoreInConsegna = schedeTecnicoAccettatoreInConsegna
                    .OrderByDescending(x => x.DataAppuntamento);
            }

            var schedeTecnicoAccettatoreTerminate = schedeTecnicoAccettatore
                .Where(x =>
                    x.Stato == StatoSchedaDiLavoro.Terminata &&
                    x.DataTermine.HasValue &&
                    x.DataTermine.Value.Date == data);
            // Same optional reversal for terminated cards. It applies in both the light and the
            // full layout.
            if (configurazioneCentro.InvertiOrdinamentoSchedeTerminate)
            {
                schedeTecnicoAccettatoreTerminate = schedeTecnicoAccettatoreTerminate
                    .OrderByDescending(x => x.DataAppuntamento);
            }

            // Light centers show only to-do and terminated cards. The Inserita, InSvolgimento,
            // LavoriAddizionali and InConsegna cards that were loaded are not shown.
            if (centro.UsaVersioneLight)
            {
                gruppi.AddRange(new[]
                {
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        // Unlike the full layout, to-do cards here are limited to the window or to
                        // cards with no date. With NumeroGiorniPassati 3, a DaFare card dated D-5
                        // is left out here but would appear in the full layout.
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliDaFare,
                        Tipo = RuoloAddetto.Tecnico.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreDaFare
                            .Where(x =>
                                x.DataAppuntamento == default(LocalDate?) ||
                                x.DataAppuntamento >= dataMinima &&
                                x.DataAppuntamento <= dataMassima)
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliTerminati,
                        Tipo = RuoloAddetto.Accettatore.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreTerminate
                            .Select(Projection)
                    }
                });
            }
            else
            {
                // The full layout has eight groups: future, day, to-do, in progress, additional
                // works, in delivery and terminated. Group Tipo tags each group with the role code
                // it belongs to.
                gruppi.AddRange(new[]
                {
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliFuturi,
                        Tipo = RuoloAddetto.Accettatore.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreFuture
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliDelGiorno,
                        Tipo = RuoloAddetto.Accettatore.Codice,
                        NascondiSeVuoto = configurazioneCentro.SpostaSchedeInStatoDaFareAutomaticamente,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatorePassateODaFare
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliDaFare,
                        Tipo = RuoloAddetto.Tecnico.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreDaFare
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliInSvolgimento,
                        Tipo = RuoloAddetto.Tecnico.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreInSvolgimento
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.LavoriAddizionali,
                        Tipo = RuoloAddetto.Tecnico.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreLavoriAddizionali
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.InConsegna,
                        Tipo = RuoloAddetto.Accettatore.Codice,
                        NascondiSeVuoto = configurazioneCentro.SpostaSchedeInStatoTerminatoAutomaticamente,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreInConsegna
                            .Select(Projection)
                    },
                    new GruppoRiepiloghiSchedaDiLavoroQueryModel
                    {
                        Titolo = SchedaDiLavoroViewQueryResources.VeicoliTerminati,
                        Tipo = RuoloAddetto.Accettatore.Codice,
                        RiepiloghiSchedaDiLavoro = schedeTecnicoAccettatoreTerminate
                            .Select(Projection)
                    },
                });
            }
        }

        // A result is always returned. When nothing matches, the groups are still present with
        // empty sequences.
        return new QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>(gruppi);
    }

    /// <summary>
    /// Looks up one card by id. A deleted card is treated the same as a missing one.
    /// </summary>
    public async Task<Maybe<RiepilogoSchedaDiLavoroQueryModel>> SchedaDiLavoroAsync(Identity id)
    {
        SchedaDiLavoroView schedaDiLavoroView = await BuildQuery()
            .Where(x =>
                x.Id == id &&
                !x.Deleted)
            .FirstOrDefaultAsync();

        if (schedaDiLavoroView == null)
        {
            return new Nothing<RiepilogoSchedaDiLavoroQueryModel>();
        }

        // Projection runs in memory on the loaded row.
        return Projection(schedaDiLavoroView).ToMaybe();
    }


    /// <summary>
    /// Unlike the daily view, this does not exclude deleted cards. Each row carries its Deleted
    /// flag for the caller instead.
    /// </summary>
    public async Task<PagedQueryResult<ArchivioQueryModel>> ListaArchivioAsync(
        Centro centro,
        ArchivioQueryParameters parameters)
    {
        var query = BuildQuery()
            .Where(x => x.IdCentro == centro.Id);
        
        // The search works the same way as in the daily view: space-separated fragments ANDed,
        // each matched against any of the four columns with ILIKE.
        if (!string.IsNullOrWhiteSpace(parameters.SearchText))
        {
            string[] searchTexts = parameters.SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var searchTextFragment in searchTexts)
            {
                query = query
                    .Where(x => EF.Functions.ILike(x.Targa, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DenominazioneCliente, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DescrizioneVeicolo, $"%{searchTextFragment}%") ||
                                EF.Functions.ILike(x.DescrizioneLavori, $"%{searchTextFragment}%"));
            }
        }
        
        // DataDal and DataAl are inclusive bounds. Once either is set, cards with no appointment
        // date fail the SQL comparison and drop out.
        if (parameters.DataDal != null)
        {
            query = query
                .Where(x => x.DataAppuntamento >= parameters.DataDal.Value);
        }
        
        if (parameters.DataAl != null)
        {
            query = query
                .Where(x => x.DataAppuntamento <= parameters.DataAl.Value);
        }
        
        // The base QueryAsync applies the paging given in parameters and maps each row with the
        // selector. Marca and Modello become null when the vehicle information or that field is
        // absent.
        return await QueryAsync(query, parameters,
            s => new ArchivioQueryModel(s.Id.Value, s.Deleted, s.OrigineErp, s.Stato.Codice, s.Targa, s.TipoVeicolo,
                s.InformazioniVeicolo.Bind(i => i.Marca).Match(x => x, (string)null),
                s.InformazioniVeicolo.Bind(i => i.Modello).Match(x => x, (string)null), s.DenominazioneCliente,
                s.TipoCliente.Codice, s.DataAppuntamento, s.DataTermine, s.VersioneLight, s.NumeroAllegati));
    }

    /// <summary>
    /// This covers every center and does not check Deleted. Rows without DataTermine fail the date
    /// comparison. Ids come back as the string form of their underlying value.
    /// </summary>
    public async Task<IEnumerable<string>> ListaIdentificativiSchedeDiLavoroTerminate(LocalDate date)
    {
        return await BuildQuery()
            .Where(s => s.Stato == StatoSchedaDiLavoro.Terminata &&
                        s.DataTermine.Value.Date == date)
            .Select(s => s.Id.Value.ToString())
            .ToArrayAsync();
    }

    public async Task<Maybe<Kilometri>> ChilometriMediAnnuiBasatiSuUltimiDueAnniVeicoloAsync(Identity idVeicolo)
    {
        // IdVeicolo is stored as JSON. Serializing the identity wrapped as a Maybe gives the value
        // that JsonContains checks for, so only cards of this vehicle match.
        var condition = jsonSerializerService.Serialize(idVeicolo.ToMaybe());
        // The two-year cutoff is local midnight of the server's current day, minus two years.
        var twoYearsAgo = LocalDateTime.FromDateTime(DateTime.Today.AddYears(-2));

        // Sorting ascending by DataTermine makes the first and last entries the oldest and newest
        // completions. Rows with no DataTermine fail the >= comparison.
        var listSchedaDiLavoroView = await BuildQuery()
            .Where(x => !x.Deleted)
            .Where(x => EF.Functions.JsonContains(x.IdVeicolo, condition))
            .Where(x => x.DataTermine >= twoYearsAgo)
            .OrderBy(x => x.DataTermine)
            .ToListAsync();
        
        // Only cards with a recorded mileage reading take part.
        var allKmAndDates = listSchedaDiLavoroView
            .Where(x => x.KilometriAttuali is Just<Kilometri>)
            .Select(x => (x.KilometriAttuali.ForceGetValue(), x.DataTermine.Value))
            .ToList();
        
        // At least two readings are needed to measure a difference.
        if (allKmAndDates.Count < 2)
        {
            return new Nothing<Kilometri>();
        }

        // Only the oldest and newest readings are used; readings in between are ignored.
        var (prevKm, prevDate) = allKmAndDates.First();
        var (nextKm, nextDate) = allKmAndDates.Last();

        var Δkm = nextKm.Sottrai(prevKm);

        // A difference below 1, such as two equal readings, gives no estimate.
        if (Δkm.Value < 1)
        {
            return new Nothing<Kilometri>();
        }

        // This counts the whole days between the two completion times. Two completions on the same
        // day give 0, which the next line turns into 1 to avoid dividing by zero.
        int daysBetween = Period.Between(prevDate, nextDate, PeriodUnits.Days).Days;

        // For example, 12000 km over 300 days gives 12000 / 300 * 365 = 14600. A 500 km gap on the
        // same day gives 500 * 365 = 182500. Math.Round on a decimal rounds a midpoint to the even
        // integer.
        return Kilometri.From((int)Math.Round(Δkm.Value / (decimal)(daysBetween <= 0 ? 1 : daysBetween) * 365)).ToMaybe();
    }

    /// <summary>
    /// Returns non-light, non-deleted Inserita cards of the center whose appointment is on or after
    /// the date. Cards with no appointment date fail the comparison.
    /// </summary>
    public async Task<IEnumerable<Identity>> IdsSchedeNonLightAPartireDalGiornoCorrenteInStatoInserito(
        Centro centro,
        LocalDate dataRiferimento)
    {
        return await BuildQuery()
            .Where(s => !s.Deleted &&
                        s.IdCentro == centro.Id &&
                        s.VersioneLight == false &&
                        s.Stato == StatoSchedaDiLavoro.Inserita &&
                        s.DataAppuntamento >= dataRiferimento)
            .Select(s => s.Id)
            .ToListAsync();
    }

    /// <summary>
    /// Returns the center's light, non-deleted DaFare cards, with no date condition.
    /// </summary>
    public async Task<IEnumerable<Identity>> IdsSchedeLightInStatoDaFare(Centro centro)
    {
        return await BuildQuery()
            .Where(s => !s.Deleted &&
                        s.IdCentro == centro.Id &&
                        s.VersioneLight == true &&
                        s.Stato == StatoSchedaDiLavoro.DaFare)
            .Select(s => s.Id)
            .ToListAsync();
    }

    /// <summary>
    /// This covers every center. It matches only non-deleted Inserita cards whose appointment is
    /// exactly on the given date.
    /// </summary>
    public async Task<IEnumerable<Identity>> IdsSchedeInStatoInseritoPerData(LocalDate dataRiferimento)
    {
        return await BuildQuery()
            .Where(s => !s.Deleted &&
                        s.Stato == StatoSchedaDiLavoro.Inserita &&
                        s.DataAppuntamento == dataRiferimento)
            .Select(s => s.Id)
            .ToListAsync();
    }
    
    /// <summary>
    /// Maps a loaded row to the summary model. Each Maybe field becomes null when empty, and state,
    /// customer type and acceptance turn into strings. It is a plain method, so callers use it only
    /// on rows already in memory.
    /// </summary>
    private static RiepilogoSchedaDiLavoroQueryModel Projection(SchedaDiLavoroView schedaDiLavoroView)
    {
        return new RiepilogoSchedaDiLavoroQueryModel
        {
            Id = schedaDiLavoroView.Id.Value,
            OrigineErp = schedaDiLavoroView.OrigineErp,
            CodiceStato = schedaDiLavoroView.Stato.Codice,
            IdCliente = schedaDiLavoroView.IdCliente.Value,
            DenominazioneCliente = schedaDiLavoroView.DenominazioneCliente,
            TipoCliente = schedaDiLavoroView.TipoCliente.Codice,
            IdVeicolo = schedaDiLavoroView.IdVeicolo.Match(x => (Guid?)x.Value, null),
            Marca = schedaDiLavoroView.InformazioniVeicolo.Bind(v => v.Marca)
                .Match(x => x, (string)null),
            Modello = schedaDiLavoroView.InformazioniVeicolo.Bind(v => v.Modello)
                .Match(x => x, (string)null),
            Targa = schedaDiLavoroView.Targa,
            TipoVeicolo = schedaDiLavoroView.TipoVeicolo,
            KilometriAttuali = schedaDiLavoroView.KilometriAttuali.Match(x => (int?)x.Value, (int?)null),
            DataAppuntemento = schedaDiLavoroView.DataAppuntamento,
            OraAppuntamento = schedaDiLavoroView.OraAppuntamento,
            DataRestituzione = schedaDiLavoroView.DataRestituzione,
            OraRestituzione = schedaDiLavoroView.OraRestituzione,
            NumeroLavori = schedaDiLavoroView.NumeroLavori,
            NumeroLavoriModificati = schedaDiLavoroView.NumeroLavoriModificati,
            DescrizioniLavori = schedaDiLavoroView.DescrizioniLavori,
            NoteCliente = schedaDiLavoroView.NoteCliente.Match(x => x.Valore, (string)null),
            NumeroChiave = schedaDiLavoroView.NumeroChiave,
            AccettazioneCliente = schedaDiLavoroView.AccettazioneCliente.Match(x => x.ToString(), (string)null),
            InformativaPrivacyComunicata = schedaDiLavoroView.InformativaPrivacyComunicata,
            DataAccettazioneLavori = schedaDiLavoroView.DataAccettazioneLavori,
            RichiediAccettazioneInformativaPrivacy = schedaDiLavoroView.RichiediAccettazioneInformativaPrivacy,
            RichiediAccettazioneLavori = schedaDiLavoroView.RichiediAccettazioneLavori,
            NomeAddettoAssegnato = schedaDiLavoroView.NomeAddettoAssegnato,
            CognomeAddettoAssegnato = schedaDiLavoroView.CognomeAddettoAssegnato,
            PonteAssegnato = schedaDiLavoroView.PonteAssegnato,
            NumeroProblemiRilevati = schedaDiLavoroView.NumeroProblemiRilevati,
            NumeroProblemiRilevatiDaGestire = schedaDiLavoroView.NumeroProblemiRilevatiDaGestire,
            NumeroProblemiRilevatiGestiti = schedaDiLavoroView.NumeroProblemiRilevatiGestiti,
            Vendita = schedaDiLavoroView.Vendita,
            VenditaGestita = schedaDiLavoroView.VenditaGestita,
            CambioStagionale = schedaDiLavoroView.CambioStagionale,
            CambioStagionaleGestito = schedaDiLavoroView.CambioStagionaleGestito,
            LavoriEPneumaticiInSolaLettura = schedaDiLavoroView.LavoriEPneumaticiInSolaLettura,
            VersioneLight = schedaDiLavoroView.VersioneLight,
            NumeroAllegati = schedaDiLavoroView.NumeroAllegati
        };
    }
}
