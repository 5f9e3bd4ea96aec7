/*
 * Loads all flattened view rows for one work sheet id and folds them into a single view model. The
 * sheet fields come from the first row, and each row that carries a tire id adds one tire entry.
 * An id with no rows yields an empty view model instead of null.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    /// <summary>
    /// The code treats the sheet columns as the same on every row and reads them only from the
    /// first row; the tire columns differ from row to row.
    /// </summary>
    public class MasterCheckSchedaDiLavoroConPneumaticiViewQuery : EFQuery<MasterCheckSchedaDiLavoroConPneumaticiView>,
                                                                   IMasterCheckSchedaDiLavoroConPneumaticiViewQuery
    {
        /// <summary>
        /// Database access is handed to the base EFQuery, which supplies BuildQuery.
        /// </summary>
        public MasterCheckSchedaDiLavoroConPneumaticiViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<MasterCheckSchedaDiLavoroViewModel> MasterCheckSchedaDiLavoroByIdAsync(Identity id)
        {
            // The filter runs in the database and all matching rows are loaded at once, so the
            // later First and Where calls run on the in-memory list; a sheet with four tire rows
            // gives four items.
            var items = await BuildQuery().Where(x => x.Id == id).ToListAsync();
            // Rows with a null tire id are skipped, so a sheet without tires still gets its header
            // and no tire entries. A null brand id passes its default to Identity.From, and a null
            // brand name becomes empty.
            return items.Any()
                ? new MasterCheckSchedaDiLavoroViewModel()
                {
                    Id = items.First().Id,
                    CambioStagionale = items.First().CambioStagionale,
                    CambioStagionaleGestito = items.First().CambioStagionaleGestito,
                    IdVeicolo = items.First().IdVeicolo,
                    KilometriAttuali = items.First().KilometriAttuali,
                    LavoriEPneumaticiInSolaLettura = items.First().LavoriEPneumaticiInSolaLettura,
                    NoteCliente = items.First().NoteCliente,
                    NoteInterne = items.First().NoteInterne,
                    Vendita = items.First().Vendita,
                    VenditaGestita = items.First().VenditaGestita,
                    NumeroChiave = items.First().NumeroChiave.Match(x => x, string.Empty),
                    Pneumatici = items.Where(x=>x.IdPneumatico.HasValue).Select(x => new MasterCheckSchedaDiLavoroPneumaticoViewModel()
                    {
                        Id = Identity.From(x.IdPneumatico.GetValueOrDefault()),
                        Cai = x.Cai,
                        Categoria = x.Categoria,
                        Destinazione = x.Destinazione,
                        Dot = x.Dot,
                        IdMarca = Identity.From(x.IdMarca.GetValueOrDefault()),
                        Misura = x.Misura,
                        Modello = x.Modello,
                        NomeMarca = x.NomeMarca ?? string.Empty,
                        Nuovo = x.Nuovo,
                        Posizione = x.Posizione,
                        Tipo = x.Tipo,
                        TipoCerchio = x.TipoCerchio,
                        Ubicazione = x.Ubicazione,
                        Usura = x.Usura,
                    })
                } : new MasterCheckSchedaDiLavoroViewModel();
        }
    }
}
