/*
 * Declares how a Lavoro added by a technician is created. A category and a description are
 * required, while the note, unit price, quantity, Addetto and Ponte are optional Maybe values.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ILavoroAggiuntoDaTecnicoFactory
{
    LavoroAggiuntoDalTecnico Crea(
        CategoriaLavoro categoriaLavoro,
        string descrizione,
        Maybe<Note> commento,
        Maybe<Importo> prezzoUnitario,
        Maybe<Quantita> quantita,
        Maybe<Addetto> addetto,
        Maybe<Ponte> ponte
    );
}
