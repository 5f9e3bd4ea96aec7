/*
 * Describes a service template with a code, name, description, optional unit price, a
 * CambioStagionale flag, a CategoriaLavoro and an optional centre. The two internal constructors
 * choose the centre scope: one stores the given Centro's Id as a value, the other stores Nothing,
 * and both chain into the private constructor. Modifica overwrites every field except IdCentro.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class ModelloServizio : RaiseEventsAuditedAggregateRoot
{
    public CodiceServizio Codice { get; private set; }
    public string Nome { get; private set; }
    public string Descrizione { get; private set; }
    /// <summary>
    /// Has no initializer; every constructor assigns it through the private constructor.
    /// </summary>
    public Maybe<Importo> PrezzoUnitario { get; private set; }
    public bool CambioStagionale { get; private set; }
    public Maybe<Identity> IdCentro { get; private set; } = new Nothing<Identity>();
    /// <summary>
    /// This default is always replaced, because every constructor passes a categoriaLavoro.
    /// </summary>
    public CategoriaLavoro CategoriaLavoro { get; private set; } = CategoriaLavoro.ServiziPneumatici;

    private ModelloServizio(Identity id, Maybe<Identity> idCentro, CategoriaLavoro categoriaLavoro,
        CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario,
        bool cambioStagionale) : base(id)
    {
        IdCentro = idCentro;
        CategoriaLavoro = categoriaLavoro;
        Codice = codice;
        Nome = nome;
        Descrizione = descrizione;
        PrezzoUnitario = prezzoUnitario;
        CambioStagionale = cambioStagionale;
    }

    /// <summary>
    /// Only the centre's Id is kept, wrapped as a Maybe.
    /// </summary>
    internal ModelloServizio(Identity id, Centro centro, CategoriaLavoro categoriaLavoro, CodiceServizio codice,
        string nome, string descrizione, Maybe<Importo> prezzoUnitario,
        bool cambioStagionale) : this(id, centro.Id.ToMaybe(), categoriaLavoro,
        codice, nome, descrizione, prezzoUnitario, cambioStagionale)
    {
    }

    /// <summary>
    /// Builds a template with no centre, with IdCentro set to Nothing.
    /// </summary>
    internal ModelloServizio(Identity id, CategoriaLavoro categoriaLavoro, CodiceServizio codice, string nome,
        string descrizione, Maybe<Importo> prezzoUnitario,
        bool cambioStagionale) : this(id, new Nothing<Identity>(), categoriaLavoro, codice, nome, descrizione,
        prezzoUnitario, cambioStagionale)
    {
    }

    /// <summary>
    /// IdCentro is not touched, so a template keeps the centre scope it was created with.
    /// </summary>
    public void Modifica(CategoriaLavoro categoriaLavoro, CodiceServizio codice, string nome, string descrizione,
        Maybe<Importo> prezzoUnitario, bool cambioStagionale)
    {
        CategoriaLavoro = categoriaLavoro;
        Codice = codice;
        Nome = nome;
        Descrizione = descrizione;
        PrezzoUnitario = prezzoUnitario;
        CambioStagionale = cambioStagionale;
    }
}
