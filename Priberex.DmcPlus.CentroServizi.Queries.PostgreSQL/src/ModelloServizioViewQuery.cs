/*
 * Lists the service models usable by a centre by querying ModelloServizioView rows and mapping
 * each one to a ModelloServizioQueryModel. IdCentro is stored as JSON, so the filter serializes
 * both the centre's identity and an empty Maybe with the injected serializer and matches either
 * one through a PostgreSQL JSON containment test. Rows must also have
 * IdCentroTemplateModelliServizi equal to the centre's id.
 */
namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CentroServizi.Contracts.QueryModels;
using CentroServizi.Domain.Model.Aggregates;
using CentroServizi.Domain.QueryModel;
using CentroServizi.Domain.Queries;
using DddInfrastructure.Core;
using DddInfrastructure.EF;
using Microsoft.EntityFrameworkCore;
using DmcPlus.Infrastructure.Services;

public class ModelloServizioViewQuery : EFQuery<ModelloServizioView>, IModelloServizioViewQuery
{
    private readonly IJsonSerializerService jsonSerializerService;

    public ModelloServizioViewQuery(IDbContextAccess dbContextAccess, IJsonSerializerService jsonSerializerService)
        : base(dbContextAccess)
    {
        this.jsonSerializerService = jsonSerializerService;
    }

    public async Task<IEnumerable<ModelloServizioQueryModel>> ModelliServizioPerCentroAsync(Centro centro)
    {
        // Both values must serialize the way IdCentro is stored, so that rows with no centre
        // (Nothing) are kept together with rows bound to this centre.
        var idCentro = jsonSerializerService.Serialize(centro.Id.ToMaybe());
        var nothing = jsonSerializerService.Serialize(new Nothing<Identity>());

        var result = await BuildQuery()
            .Where(x => (EF.Functions.JsonContains(x.IdCentro, idCentro)
                         || EF.Functions.JsonContains(x.IdCentro, nothing))
                        && x.IdCentroTemplateModelliServizi == centro.Id)
            .ToListAsync();

        // The last argument is true only when a row's IdCentro equals this centre; rows with no
        // centre map to null there and compare false.
        return result.Select(x => new ModelloServizioQueryModel(x.Id.Value, x.IdTemplateModelliServizi.Value,
            x.IdCentro.Match(c => (Guid?)c.Value, null), x.Codice.Codice, x.Nome, x.Descrizione,
            x.CategoriaLavoro.Codice, x.CategoriaLavoro.ToString(),
            x.PrezzoUnitario.Match(e => (decimal?)e.Value, null),
            x.PrezzoUnitarioCentro.Match(e => (decimal?)e.Value, null),
            x.CambioStagionale, x.IdCentro.Match(e => (Guid?)e.Value, null) == centro.Id!.Value));
    }
}
