/*
 * Reads the problems recorded for one work sheet from an EF-backed view and turns them into
 * summary query models. The filter on IdSchedaDiLavoro runs in the database through BuildQuery and
 * ToListAsync. The projection then runs in memory on the loaded rows, which is where the Maybe
 * fields are unwrapped with Match.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ProblemaRilevatoSchedaDiLavoroApiViewQuery : EFQuery<ProblemaRilevatoSchedaDiLavoroApiView>, IProblemaRilevatoSchedaDiLavoroApiViewQuery
    {
        public ProblemaRilevatoSchedaDiLavoroApiViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<IEnumerable<RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel>> ProblemiRilevatiSchedaDiLavoroAsync(Identity idSchedaDiLavoro)
        {
            // If no row matches the given work sheet id, the list is empty and the method returns
            // an empty sequence rather than null.
            var problemiRilevati = await BuildQuery()
                .Where(x => x.IdSchedaDiLavoro == idSchedaDiLavoro)
                .ToListAsync();

            // Optional fields are flattened differently: a missing master check id or position
            // becomes null, while a missing tyre type falls back to the NonSpecificato code.
            return problemiRilevati.Select(x => new RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel(
                x.Id.Value,
                x.IdSchedaDiLavoro.Value,
                x.TipoModelloControlloMasterCheck.Codice,
                x.IdControlloMasterCheck.Match(a => (Guid?)a.Value, () => null),
                x.Posizione.Match(c => c.Codice, () => null),
                x.TipoPneumatico.Match(z => z.Codice, TipologiaPneumatico.NonSpecificato.Codice),
                x.Risposta.Codice,
                x.Risposta.Descrizione,
                x.DescrizioneTipologiaControllo,
                x.DescrizionePosizioneControllo,
                x.CodiceControllo
                ));
        }
    }
}
