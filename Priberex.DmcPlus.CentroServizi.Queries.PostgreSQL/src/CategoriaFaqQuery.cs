/*
 * Reads CategoriaFaq aggregates through the inherited BuildQuery and maps them to read models. One
 * method looks up a single category by identity and wraps the result in a Maybe. The other returns
 * every category as an id-to-name map for drop-down lists.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class CategoriaFaqQuery : EFAggregateRootQuery<CategoriaFaq>, ICategoriaFaqQuery
{
    public CategoriaFaqQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<Maybe<DettaglioCategoriaFaq>> DettaglioCategoriaFaqAsync(Identity id)
    {
        var categoria = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);
        // A missing id becomes an explicit Nothing instead of a null, so callers must handle the
        // absent case.
        if (categoria == null)
        {
            return new Nothing<DettaglioCategoriaFaq>();
        }

        // The colour value objects are unwrapped to their Valore, and the identity to its Guid
        // Value.
        return new DettaglioCategoriaFaq(categoria.Id.Value, categoria.Nome, categoria.ColoreSfondo.Valore, categoria.ColoreTesto.Valore).ToMaybe();
    }

    public async Task<Dictionary<Guid, string>> DropDownCategorieFaqAsync()
    {
        // Names are sorted before the dictionary is built, keyed by the raw Guid.
        return await this.BuildQuery().OrderBy(x => x.Nome).ToDictionaryAsync(x => x.Id.Value, x => x.Nome);
    }
}
