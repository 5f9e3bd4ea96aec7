using System.Security.Claims;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// Builds the claims of a signed-in user. The host rebuilds its <see cref="ISecurityContext"/> from
/// them: the username from <see cref="Username"/>, the centre from <see cref="CodiceCentro"/>, the
/// operator from <see cref="IdAddetto"/>, IsCrm/IsErp from a <see cref="ClaimTypes.Role"/> claim
/// <see cref="RuoloCrm"/>/<see cref="RuoloErp"/>.
/// </summary>
public static class ClaimBuilder
{
    public const string Username = "dmcplus/username";
    public const string Profilo = "dmcplus/profilo";
    public const string CodiceCentro = "dmcplus/codicecentro";
    public const string IdCentro = "dmcplus/idcentro";
    public const string IdProprieta = "dmcplus/idproprieta";
    public const string IdAddetto = "dmcplus/idaddetto";
    public const string RuoloAddetto = "dmcplus/ruoloaddetto";
    public const string RuoloCrm = "CRM";
    public const string RuoloErp = "ERP";

    /// <summary>
    /// A user of the application: one <see cref="IdCentro"/> claim per centre it may work in; the
    /// centre is picked after sign-in.
    /// </summary>
    public static IEnumerable<Claim> From(Utente utente)
    {
        yield return new Claim(Username, utente.Username.Value);
        yield return new Claim(Profilo, utente.Profilo.Codice);
        foreach (var idCentro in utente.IdsCentri)
        {
            yield return new Claim(IdCentro, idCentro.Value.ToString());
        }
    }

    /// <summary>
    /// An API user of the integrations. One bound to a property or a centre is an ERP user; one
    /// bound to neither may be the CRM or a global ERP user (the aggregate does not tell them
    /// apart), so it gets both roles.
    /// </summary>
    public static IEnumerable<Claim> From(UtenteApi utente)
    {
        yield return new Claim(Username, utente.Username.Value);
        if (utente.IdProprieta is Just<Identity> proprieta)
        {
            yield return new Claim(IdProprieta, proprieta.Value.Value.ToString());
        }
        if (utente.IdCentro is Just<Identity> centro)
        {
            yield return new Claim(IdCentro, centro.Value.Value.ToString());
        }
        if (utente.IdProprieta.IsNothing && utente.IdCentro.IsNothing)
        {
            yield return new Claim(ClaimTypes.Role, RuoloCrm);
        }
        yield return new Claim(ClaimTypes.Role, RuoloErp);
    }

    /// <summary>
    /// A user signed in by the external service, working in the selected centre as its operator.
    /// </summary>
    public static IEnumerable<Claim> From(UtenteEsterno utente)
    {
        yield return new Claim(Username, utente.Username);
        yield return new Claim(Profilo, utente.Profilo.Codice);
        yield return new Claim(CodiceCentro, utente.CentroSelezionato.CodiceCentro);
        yield return new Claim(IdAddetto, utente.Addetto.Id.ToString());
        yield return new Claim(RuoloAddetto, utente.Addetto.CodiceRuolo);
    }
}
