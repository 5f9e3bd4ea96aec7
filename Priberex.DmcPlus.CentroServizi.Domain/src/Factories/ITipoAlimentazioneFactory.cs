/*
 * Declares creation of a TipoAlimentazione from a code, a description and an integer ordine.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ITipoAlimentazioneFactory
{
    TipoAlimentazione Crea(string codice, string descrizione, int ordine);
}
