/*
 * Declares two creators of PacchettoServizi that take the same code, name and description.
 * CreaPerCentro also takes a Centro, while CreaGlobale takes none.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IPacchettoServiziFactory
{
    PacchettoServizi CreaGlobale(
        CodicePacchettoServizi codice,
        string nome,
        string descrizione
    );

    PacchettoServizi CreaPerCentro(
        Centro centro,
        CodicePacchettoServizi codice,
        string nome,
        string descrizione
    );
}
