/*
 * Creates a fuel type with a new identity; the code, description and order are stored as given,
 * with no range or duplicate check.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class TipoAlimentazioneFactory : ITipoAlimentazioneFactory
{
    public TipoAlimentazione Crea(string codice, string descrizione, int ordine) =>
        new(Identity.NewIdentity(), codice, descrizione, ordine);
}
