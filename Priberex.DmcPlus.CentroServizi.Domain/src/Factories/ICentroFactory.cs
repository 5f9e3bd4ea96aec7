/*
 * Declares how a Centro is built from its Proprieta, CodiceCentro, NomeCentro and Recapito plus
 * optional details. Optional inputs arrive as Maybe values rather than nulls, and usaVersioneLight
 * is the only plain flag.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface ICentroFactory
    {
        Centro Crea(
            Proprieta proprieta,
            CodiceCentro codiceCentro,
            NomeCentro nomeCentro,
            Maybe<string> nomeBreveCentro,
            Recapito recapito,
            Maybe<string> nomeErp,
            Maybe<Email> email,
            Maybe<string> telefono,
            bool usaVersioneLight,
            Maybe<string> testoIntroduttivoRecensioniGoogle,
            Maybe<string> linkRecensioniGoogle,
            Maybe<string> accountSms);
    }
}
