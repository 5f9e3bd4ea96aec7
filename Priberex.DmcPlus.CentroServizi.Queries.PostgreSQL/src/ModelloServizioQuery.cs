/*
 * Looks up one ModelloServizio aggregate by identity through the base query and projects it into a
 * DettaglioModelloServizio detail model wrapped in Maybe, returning Nothing when no row matches.
 */
namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

using System.Threading.Tasks;
using CentroServizi.Contracts.QueryModels;
using CentroServizi.Domain.Model.Aggregates;
using CentroServizi.Domain.Model.ValueObjects;
using CentroServizi.Domain.Queries;
using DddInfrastructure.Core;
using DddInfrastructure.EF;
using Microsoft.EntityFrameworkCore;

public class ModelloServizioQuery : EFAggregateRootQuery<ModelloServizio>, IModelloServizioQuery
{
    public ModelloServizioQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<Maybe<DettaglioModelloServizio>> DettaglioModelloServizioAsync(Identity id)
    {
        var result = await BuildQuery()
            .FirstOrDefaultAsync(c => c.Id == id);

        if (result is null)
        {
            return new Nothing<DettaglioModelloServizio>();
        }

        // PrezzoUnitario is itself optional: Match yields its decimal value when present and null
        // otherwise, so the detail model carries a nullable price.
        return new DettaglioModelloServizio(result.Id.Value, result.CategoriaLavoro.Codice, result.Codice.Codice,
            result.Nome, result.Descrizione,
            result.PrezzoUnitario.Match<Importo, decimal?>(
                x => x.Value,
                null),
            result.CambioStagionale).ToMaybe();
    }
}
