using System.Collections.Generic;
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    /// <summary>
    /// Lavoro ERP ricevuto tramite API, con i pneumatici venduti.
    /// </summary>
    public record ApiLavoroErpPneumaticiVenduto(
        CategoriaLavoro CategoriaLavoro,
        Maybe<string> CategoriaErp,
        Maybe<CodiceEsterno> CodiceArticolo,
        string Descrizione,
        Maybe<int> NumeroRiga,
        Maybe<Note> Commento,
        Maybe<Importo> PrezzoUnitario,
        Maybe<Quantita> Quantita,
        Maybe<Addetto> Addetto,
        Maybe<Ponte> Ponte,
        IEnumerable<ApiPneumaticoVenduto> PneumaticoVenduto);
}
