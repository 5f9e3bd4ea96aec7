/*
 * Declares creation of an Utente from credentials, a ProfiloUtente and a List<Identity> of centre
 * ids, so callers pass ids rather than Centro objects.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IUtenteFactory
{
    Utente CreaUtente(
        Username username,
        string denominazione,
        HashedString password,
        Email email,
        ProfiloUtente profilo,        
        List<Identity> idsCentri
    );
}
