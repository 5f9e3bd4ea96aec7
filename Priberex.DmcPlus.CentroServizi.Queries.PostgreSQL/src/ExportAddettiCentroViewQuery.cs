/*
 * Builds the staff export rows for one role. It loads every centre view ordered by CodiceCentro.
 * For each centre it copies the code and name, then fills up to twenty numbered Addetto columns
 * with the names of staff whose role code matches. The two public methods differ only in the role
 * they pass to the shared helper.
 */
#nullable disable

using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ExportAddettiCentroViewQuery
    : EFQuery<ExportAddettiCentroView>, IExportAddettiCentroViewQuery
{
    public ExportAddettiCentroViewQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<IEnumerable<ExportAddettiCentroQueryModel>> AccettatoriCentriAsync()
    {
        return await AddettiAsync(RuoloAddetto.Accettatore);
    }

    public async Task<IEnumerable<ExportAddettiCentroQueryModel>> TecniciCentriAsync()
    {
        return await AddettiAsync(RuoloAddetto.Tecnico);
    }

    private async Task<IEnumerable<ExportAddettiCentroQueryModel>> AddettiAsync(RuoloAddetto ruolo)
    {
        // All centres are loaded. A centre with no staff of the role still gives a row, with only
        // its code and name set.
        var baseQuery = BuildBaseQuery(true).OrderBy(x => x.CodiceCentro);
        var dati = await baseQuery.ToListAsync();

        var resultList = new List<ExportAddettiCentroQueryModel>();

        // Creazione del risultato con reflection
        for (var i = 0; i < dati.Count; i++)
        {
            var dato = dati[i];

            // Crea un'istanza del ExportAddettiCentroQueryModel
            var exportModel = new ExportAddettiCentroQueryModel();

            // Utilizza reflection per impostare i campi CodiceCentro e NomeCentro
            typeof(ExportAddettiCentroQueryModel)
                .GetProperty("CodiceCentro")
                ?.SetValue(exportModel, dato.CodiceCentro);

            typeof(ExportAddettiCentroQueryModel)
                .GetProperty("NomeCentro")
                ?.SetValue(exportModel, dato.NomeCentro);

            // Trova gli addetti con il ruolo specificato
            var addettiFiltrati = dato.Addetti.Where(a => a.Ruolo == ruolo.Codice).ToList();

            // Popola le colonne Addetto1 ... Addetto20 in base agli addetti filtrati
            for (var j = 1; j <= addettiFiltrati.Count && j <= 20; j++)
            {
                typeof(ExportAddettiCentroQueryModel)
                    .GetProperty($"Addetto{j}")
                    ?.SetValue(exportModel, addettiFiltrati[j - 1].Nominativo);
            }

            // Aggiungi l'oggetto popolato alla lista risultato
            resultList.Add(exportModel);
        }

        return resultList;
    }
}
