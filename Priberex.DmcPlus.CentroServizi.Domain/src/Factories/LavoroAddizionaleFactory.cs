/*
 * Creates the additional job raised for a detected problem, with a fresh identity. Comment, price,
 * quantity, staff member and lift are Maybe values.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The entity's constructor takes the problem after the quantity, not first as here.
/// </summary>
internal class LavoroAddizionaleFactory : ILavoroAddizionaleFactory
{
    /// <summary>
    /// Unlike the job added by the technician, this job also receives the problem it comes from.
    /// </summary>
    public LavoroAddizionale Crea(ProblemaRilevato problemaRilevato, CategoriaLavoro categoriaLavoro, string descrizione,
        Maybe<Note> commento, Maybe<Importo> prezzoUnitario, Maybe<Quantita> quantita, Maybe<Addetto> addetto, Maybe<Ponte> ponte) =>
        new(Identity.NewIdentity(), categoriaLavoro, descrizione, commento, prezzoUnitario, quantita, problemaRilevato, addetto, ponte);
}
