/*
 * Loads the PneumaticoSmontatoSchedaDiLavoroApiView rows for one IdSchedaDiLavoro and maps each to
 * a flat RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel. The identity filter is applied to
 * the query from BuildQuery before ToListAsync runs, and the projection runs in memory afterwards.
 * Optional fields are unwrapped there: missing text becomes an empty string and missing numbers
 * become null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL; 

public class PneumaticoSmontatoSchedaDiLavoroApiViewQuery 
    : EFQuery<Domain.QueryModel.PneumaticoSmontatoSchedaDiLavoroApiView>, IPneumaticoSmontatoSchedaDiLavoroApiViewQuery {
    /// <summary>
    /// Hands the context accessor to the base query class and keeps no state of its own.
    /// </summary>
    public PneumaticoSmontatoSchedaDiLavoroApiViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess) { }
    
    /// <summary>
    /// Yields an empty sequence when no row matches the given identity.
    /// </summary>
    public async Task<IEnumerable<RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel>> PneumaticiSmontatiSchedaDiLavoroAsync(Identity idSchedaDiLavoro) => 
        (await BuildQuery()
            .Where(x => x.IdSchedaDiLavoro == idSchedaDiLavoro)
            .ToListAsync())
            .Select(x => new RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel(
                x.Id.Value,
                x.IdSchedaDiLavoro.Value,
                x.Categoria.Codice,
                x.Dot.Else(string.Empty),
                x.NomeMarca,
                x.Modello.Else(string.Empty),
                new ApiMisuraQueryModel() {
                    Diametro = x.Misura.Diametro.Match(a => a.Value, () => (int?) null),
                    IndiceCarico = x.Misura.IndiceCarico.Match(c => c.Value, () => (int?)null),
                    Larghezza = x.Misura.Larghezza.Match(d => d.Value, () => (int?)null),
                    Rapporto = x.Misura.Rapporto.Match(e => e.Value, () => (int?)null),
                    IndiceVelocita = x.Misura.IndiceVelocita.Match(f => f.Valore, () => string.Empty)
                },
                x.Posizione.Codice,
                new ApiUsuraDmcQuerModel() {
                    Centro = x.Usura.Bind(u => u.Centro).Match(q => q.Value, () => (decimal?)null),
                    Interno = x.Usura.Bind(u => u.Interno).Match(q => q.Value, () => (decimal?)null),
                    Esterno = x.Usura.Bind(u => u.Esterno).Match(q => q.Value, () => (decimal?)null)
                },
                x.Destinazione.Codice,
                x.TipoCerchio.Match(t => t.Codice, () => string.Empty)));
}
