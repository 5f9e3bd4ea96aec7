/*
 * Loads every view row belonging to one work sheet and shapes them into a summary model, with
 * header fields read from the first row and one line entry per row. The query comes from the base
 * class's BuildBaseQuery, is filtered by the sheet's id and runs once.
 */
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class LavoroSchedaDiLavoroViewQuery : EFQuery<LavoroSchedaDiLavoroView>, ILavoroSchedaDiLavoroViewQuery
{
    public LavoroSchedaDiLavoroViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<RiepilogoLavoriQueryModel> RiepilogoLavoriAsync(SchedaDiLavoro schedaDiLavoro)
    {
        var query = BuildBaseQuery(true)
            .Where(x => x.IdSchedaDiLavoro == schedaDiLavoro.Id);
        // Materializing into a list means every FirstOrDefault and the Select below work in memory
        // on the same rows, with no extra database round trips.
        var lavori = await query.ToListAsync();

        // When the sheet has no rows, the header falls back to null targa, notes and return
        // date/time, an empty description, vehicle type "A" and the B2C customer code, and the
        // line list is empty.
        return new RiepilogoLavoriQueryModel(
            lavori.FirstOrDefault()?.Targa,
            lavori.FirstOrDefault()?.NoteCliente.Match(x => x.Valore, () => null),
            lavori.FirstOrDefault()?.NoteInterne.Match(x => x.Valore, () => null),
            lavori.FirstOrDefault()?.DataRestituzione is { } dataRestituzione ? dataRestituzione : null,
            lavori.FirstOrDefault()?.OraRestituzione is { } oraRestituzione ? oraRestituzione : null,
            lavori.FirstOrDefault()?.DescrizioneVeicolo ?? string.Empty,
            lavori.FirstOrDefault()?.TipoVeicolo ?? "A",
            lavori.FirstOrDefault()?.TipoCliente ?? TipoCliente.B2C.Codice,
            lavori.Select(x => new RiepilogoLavoroQueryModel(
                x.Id.Value,
                x.TipoLavoro,
                x.NumeroRigaErp.Match(a => (int?)a, () => (int?)null),
                x.Categoria.ToString(),
                x.Categoria.Codice,
                x.CodiceArticolo.Match(c => c.Codice, () => null),
                x.Descrizione,
                x.AddettoAssegnato,
                x.PonteAssegnato,
                x.Commento.Match(c => c.Valore, () => null),
                x.PrezzoUnitario,
                x.Quantita.Match(q => (decimal?)q.Value, () => (decimal?)null),
                x.PrezzoComplessivo,
                x.Eseguito,
                x.AddettoEsecuzione,
                x.DataEsecuzione)));
    }
}
