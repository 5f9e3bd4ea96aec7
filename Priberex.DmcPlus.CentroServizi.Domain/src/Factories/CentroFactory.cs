/*
 * Creates a centre with a fresh identity, passing every argument to the Centro constructor in the
 * order received.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The new centre raises CentroCreatoEvent, whose handler adds its configuration, service template
/// and first staff member.
/// </summary>
internal class CentroFactory : ICentroFactory
{
    /// <summary>
    /// usaVersioneLight is the only plain flag. The short name, ERP name, email, phone, review
    /// text, review link and SMS account may each be Nothing, and no defaults are added here.
    /// </summary>
    public Centro Crea(Proprieta proprieta, CodiceCentro codiceCentro, NomeCentro nomeCentro, Maybe<string> nomeBreveCentro,
        Recapito recapito, Maybe<string> nomeErp, Maybe<Email> email, Maybe<string> telefono, bool usaVersioneLight,
        Maybe<string> testoIntroduttivoRecensioniGoogle, Maybe<string> linkRecensioniGoogle, Maybe<string> accountSms) =>
        new(Identity.NewIdentity(), proprieta, codiceCentro, nomeCentro, nomeBreveCentro, recapito, nomeErp, email, telefono,
            usaVersioneLight, testoIntroduttivoRecensioniGoogle, linkRecensioniGoogle, accountSms);
}
