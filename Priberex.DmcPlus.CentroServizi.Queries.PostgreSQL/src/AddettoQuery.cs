/*
 * Reads Addetto aggregates through EF Core queries that all start from the inherited BuildQuery
 * and map the results to query models for detail, paged list, lookup and dropdown views. Most
 * methods filter by the centro's identity, and the dropdowns and available list keep only active
 * addetti. The dropdowns return id to "Cognome Nome" dictionaries built in surname-then-name
 * order, and the technician variant reuses the general dropdown when the centro's configuration
 * allows it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class AddettoQuery : EFAggregateRootQuery<Addetto>, IAddettoQuery
{
    public AddettoQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<Maybe<DettaglioAddetto>> DettaglioAddetto(Identity id)
    {
        // FirstOrDefaultAsync yields null when no addetto has this id, and that case becomes an
        // empty Nothing instead of a detail model.
        var addetto = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);

        if (addetto is null)
            return new Nothing<DettaglioAddetto>();

        // Ruolo and Stato are exposed here by their Codice, whereas the paged list projects them
        // with ToString.
        return new DettaglioAddetto
            {
                Id = addetto.Id.Value,
                Nome = addetto.Nome,
                Cognome = addetto.Cognome,
                Ruolo = addetto.Ruolo.Codice,
                Stato = addetto.Stato.Codice,
            }
            .ToMaybe();
    }

    public async Task<PagedQueryResult<ListaAddettiQueryModel>> ListaAddettiAsync(Centro centro,
        ListaAddettiQueryParameters parameters)
    {
        // The centro filter is applied before QueryAsync receives the parameters and projection,
        // so its paged result covers only this centro's addetti.
        return await QueryAsync(BuildQuery()
            .Where(x => x.IdCentro == centro.Id), parameters,
            x => new ListaAddettiQueryModel
            {
                Id = x.Id.Value,
                Cognome = x.Cognome,
                Nome = x.Nome,
                Stato = x.Stato.ToString(),
                Ruolo = x.Ruolo.ToString(),
            });
    }

    public async Task<Maybe<Addetto>> FindAddettoAsync(Identity IdCentro, string cognome, string nome)
    {
        // SingleOrDefaultAsync throws if two addetti in the same centro share both surname and
        // name.
        return (await BuildQuery()
                .SingleOrDefaultAsync(a => a.IdCentro == IdCentro
                                           && a.Cognome == cognome
                                           && a.Nome == nome)
                .ConfigureAwait(false))
            .ToMaybe();
    }

    public async Task<Dictionary<Guid, string>> DropDownAddettiAsync(Centro centro)
    {
        return await BuildQuery()
            .Where(x => x.IdCentro == centro.Id)
            .Where(x => x.Stato == StatoAddetto.Attivo)
            .OrderBy(x => x.Cognome)
            .ThenBy(x => x.Nome)
            .ToDictionaryAsync(x => x.Id.Value, x => $"{x.Cognome} {x.Nome}");
    }

    public async Task<Dictionary<Guid, string>> DropDownAddettiTecniciAsync(Centro centro, ConfigurazioneCentro configurazioneCentro)
    {
        // With this flag set, every active addetto qualifies, so the role filter below is skipped.
        if (configurazioneCentro.PermettiAssegnazioneLavoriAccettatori)
        {
            return await DropDownAddettiAsync(centro);
        }

        return await BuildQuery()
            .Where(x => x.IdCentro == centro.Id)
            .Where(x => x.Stato == StatoAddetto.Attivo)
            .Where(x => x.Ruolo == RuoloAddetto.Tecnico)
            .OrderBy(x => x.Cognome)
            .ThenBy(x => x.Nome)
            .ToDictionaryAsync(x => x.Id.Value, x => $"{x.Cognome} {x.Nome}");
    }

    public async Task<IEnumerable<DatiAddetto>> AddettiDisponibiliAsync(Centro centro)
    {
        var result = await BuildQuery()
            .Where(x => x.IdCentro == centro.Id && x.Stato == StatoAddetto.Attivo)
            .ToListAsync();

        // Mapping runs in memory over the loaded list, so Ruolo.Codice and Ruolo.ToString are
        // evaluated on materialised objects.
        return result.Select(x => new DatiAddetto
        {
            Id = x.Id.Value,
            Cognome = x.Cognome,
            Nome = x.Nome,
            CodiceRuolo = x.Ruolo.Codice,
            DescrizioneRuolo = x.Ruolo.ToString(),
        });
    }
}
