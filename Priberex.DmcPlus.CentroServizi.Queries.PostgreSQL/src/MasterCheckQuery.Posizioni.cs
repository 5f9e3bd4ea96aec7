/*
 * Maps a wheel's index on an axle, the number of wheels on that axle and whether the axle is front
 * to a tyre position. It does this twice, once as the query-model type and once as the domain
 * value object. Both methods apply the same branching, so a change to one mapping usually needs
 * the same change in the other.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DddInfrastructure.EF;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        private PosizionePneumatico GetPosizioneQueryModels(int indice, int numeroTotale, bool isAnteriore)
        {
            var posizioneQueryModel = PosizionePneumatico.Nessuna;
            if (isAnteriore)
            {
                // A lone front wheel becomes Centrale. Otherwise index 0 gives AnterioreSinistro,
                // and any other index gives AnterioreDestro, including ones past the count.
                if (numeroTotale == 1)
                    posizioneQueryModel = PosizionePneumatico.Centrale;
                else
                    posizioneQueryModel = indice == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro;
            }
            else
            {
                // A count of 1 gives Posteriore, and any count below 3 (zero or negative too)
                // splits by index 0. A count of 3 or more uses the switch, where unlisted indices
                // fall to PosterioreDestroInterno. For example, with 4 wheels, indices 0 to 3 give
                // SinistroEsterno, SinistroInterno, DestroEsterno and DestroInterno.
                if (numeroTotale == 1)
                    posizioneQueryModel = PosizionePneumatico.Posteriore;
                else if (numeroTotale < 3)
                    posizioneQueryModel = indice == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro;
                else
                    posizioneQueryModel = indice switch
                    {
                        2 => PosizionePneumatico.PosterioreDestroEsterno,
                        1 => PosizionePneumatico.PosterioreSinistroInterno,
                        0 => PosizionePneumatico.PosterioreSinistroEsterno,
                        _ => PosizionePneumatico.PosterioreDestroInterno
                    };
            }

            return posizioneQueryModel;
        }

        /// <summary>
        /// This follows the same rules as GetPosizioneQueryModels but returns the domain value
        /// object. A lone front wheel maps to Anteriore, not Centrale.
        /// </summary>
        private Domain.Model.ValueObjects.PosizionePneumatico GetPosizioneValueObjects(int indice, int numeroTotale, bool isAnteriore)
        {
            var posizionePneumatico = Domain.Model.ValueObjects.PosizionePneumatico.Anteriore;
            if (isAnteriore)
            {
                if (numeroTotale == 1)
                    posizionePneumatico = Domain.Model.ValueObjects.PosizionePneumatico.Anteriore;
                else
                    posizionePneumatico = indice == 0 ? Domain.Model.ValueObjects.PosizionePneumatico.AnterioreSinistro : Domain.Model.ValueObjects.PosizionePneumatico.AnterioreDestro;
            }
            else
            {
                if (numeroTotale == 1)
                    posizionePneumatico = Domain.Model.ValueObjects.PosizionePneumatico.Posteriore;
                else if (numeroTotale < 3)
                    posizionePneumatico = indice == 0 ? Domain.Model.ValueObjects.PosizionePneumatico.PosterioreSinistro : Domain.Model.ValueObjects.PosizionePneumatico.PosterioreDestro;
                else
                    posizionePneumatico = indice switch
                    {
                        2 => Domain.Model.ValueObjects.PosizionePneumatico.PosterioreDestroEsterno,
                        1 => Domain.Model.ValueObjects.PosizionePneumatico.PosterioreSinistroInterno,
                        0 => Domain.Model.ValueObjects.PosizionePneumatico.PosterioreSinistroEsterno,
                        _ => Domain.Model.ValueObjects.PosizionePneumatico.PosterioreDestroInterno
                    };
            }

            return posizionePneumatico;
        }
    }
}
