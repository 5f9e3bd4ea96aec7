/*
 * Creates a job added by the technician with a fresh identity and no detected problem behind it.
 * Comment, price, quantity, staff member and lift may each be Nothing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class LavoroAggiuntoDaTecnicoFactory : ILavoroAggiuntoDaTecnicoFactory
{
    /// <summary>
    /// The arguments go to the constructor in the order they are received.
    /// </summary>
    public LavoroAggiuntoDalTecnico Crea(CategoriaLavoro categoriaLavoro, string descrizione, Maybe<Note> commento,
        Maybe<Importo> prezzoUnitario, Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte) =>
        new(Identity.NewIdentity(), categoriaLavoro, descrizione, commento, prezzoUnitario, quantita, addetto, ponte);
}
