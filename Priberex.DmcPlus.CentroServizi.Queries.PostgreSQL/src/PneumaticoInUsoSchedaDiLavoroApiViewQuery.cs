/*
 * Loads the rows for one work sheet and turns each into an API summary model. The filter on the
 * sheet identity runs in the query before `ToListAsync`, and the mapping runs afterwards on the
 * loaded list. Optional values are flattened into empty strings or nullable numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using Domain = Priberex.DmcPlus.CentroServizi.Domain;
using Contracts = Priberex.DmcPlus.CentroServizi.Contracts;


namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class PneumaticoInUsoSchedaDiLavoroApiViewQuery : EFQuery<Domain.QueryModel.PneumaticoInUsoSchedaDiLavoroApiView>, IPneumaticoInUsoSchedaDiLavoroApiViewQuery
{
    /// <summary>
    /// The base `EFQuery` receives the context access, and `BuildQuery` starts from it.
    /// </summary>
    public PneumaticoInUsoSchedaDiLavoroApiViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess) { }

    /// <summary>
    /// Returns an empty sequence when no row matches `idSchedaDiLavoro`; the rows are not re-sorted
    /// after loading.
    /// </summary>
    public async Task<IEnumerable<RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel>> PneumaticiInUsoSchedaDiLavoroAsync(Identity idSchedaDiLavoro)
    {
        var result = await BuildQuery()
            .Where(x => x.IdSchedaDiLavoro == idSchedaDiLavoro)
            .ToListAsync();

        // `Else` turns an absent `Dot` or `Modello` into an empty string. Absent measure parts
        // become null, except `IndiceVelocita`, which becomes an empty string. For wear, `Bind`
        // yields null both when the whole `Usura` is absent and when only one of its parts is
        // missing.
        return result
            .Select(x => new RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel(
                x.Id.Value,
                x.IdSchedaDiLavoro.Value,
                x.Categoria.Codice,
                x.Dot.Else(string.Empty),
                x.NomeMarca,
                x.Modello.Else(string.Empty),

                new ApiMisuraQueryModel
                {
                    Diametro = x.Misura.Diametro.Match(diametro => diametro.Value, () => (int?)null),
                    IndiceCarico = x.Misura.IndiceCarico.Match(indiceCarico => indiceCarico.Value, () => (int?)null),
                    Larghezza = x.Misura.Larghezza.Match(larghezza => larghezza.Value, () => (int?)null),
                    Rapporto = x.Misura.Rapporto.Match(rapporto => rapporto.Value, () => (int?)null),
                    IndiceVelocita = x.Misura.IndiceVelocita.Match(indiceVelocita => indiceVelocita.Valore, () => string.Empty)
                },

                x.Posizione.Codice,

                new ApiUsuraDmcQuerModel
                {
                    Centro = x.Usura.Bind(u => u.Centro).Match(q => q.Value, () => (decimal?)null),
                    Interno = x.Usura.Bind(u => u.Interno).Match(q => q.Value, () => (decimal?)null),
                    Esterno = x.Usura.Bind(u => u.Esterno).Match(q => q.Value, () => (decimal?)null)
                }

            ));
    }
}
