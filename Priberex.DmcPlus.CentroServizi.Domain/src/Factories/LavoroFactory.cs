/*
 * Creates jobs with a fresh identity by two paths. One is for jobs received from the ERP, which
 * carry an ERP category, an article code and a row number. The other is for jobs entered locally,
 * which carry none of these but may be seasonal changes.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class LavoroFactory : ILavoroFactory
{
    /// <summary>
    /// A job received from the ERP: it is never a seasonal change, as in the ERP import of the work
    /// order.
    /// </summary>
    public Lavoro Crea(CategoriaLavoro categoriaLavoro, Maybe<string> categoriaErp, Maybe<CodiceEsterno> codiceArticolo,
        string descrizione, Maybe<Note> commento, Maybe<int> numeroRigaErp, Maybe<Importo> prezzoUnitario,
        Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte) =>
        new(Identity.NewIdentity(), categoriaLavoro, categoriaErp, codiceArticolo, descrizione, commento, numeroRigaErp,
            prezzoUnitario, quantita, addetto, ponte, false);

    /// <summary>
    /// The ERP category, article code and row number are all passed as Nothing, so a job created
    /// here never has an ERP row number. The seasonal change flag comes from the caller.
    /// </summary>
    public Lavoro Crea(CategoriaLavoro categoriaLavoro, string descrizione, Maybe<Note> commento, Maybe<Importo> prezzoUnitario,
        Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte, bool cambioStagionale) =>
        new(Identity.NewIdentity(), categoriaLavoro, new Nothing<string>(), new Nothing<CodiceEsterno>(), descrizione, commento,
            new Nothing<int>(), prezzoUnitario, quantita, addetto, ponte, cambioStagionale);
}
