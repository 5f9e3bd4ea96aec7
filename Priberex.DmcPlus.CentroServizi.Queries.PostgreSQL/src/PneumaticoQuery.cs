using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using CategoriaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CategoriaPneumatico;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

/// <summary>
/// Fixed tyre reference lists, built from the possible values of the domain value objects; no
/// database read. Descrizione is the localised text of each value (its ToString).
/// </summary>
public class PneumaticoQuery : IPneumaticoQuery
{
    public IReadOnlyList<CategoriaPneumaticoQueryModel> CategoriePneumatico()
        => CategoriaPneumatico.ValoriPossibili
            .Select(x => new CategoriaPneumaticoQueryModel { Codice = x.Codice, Descrizione = x.ToString() })
            .ToList();

    public IReadOnlyList<DestinazionePneumaticoSmontatoQueryModel> DestinazioniPneumaticoSmontato()
        => DestinazionePneumaticoSmontato.ValoriPossibili
            .Select(x => new DestinazionePneumaticoSmontatoQueryModel { Codice = x.Codice, Descrizione = x.ToString() })
            .ToList();

    public IReadOnlyList<TipoCerchioQueryModel> TipiCerchio()
        => TipoCerchioPneumatico.ValoriPossibili
            .Select(x => new TipoCerchioQueryModel { Codice = x.Codice, Descrizione = x.ToString() })
            .ToList();
}
