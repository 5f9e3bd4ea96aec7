/*
 * Three synchronous lookups, with no Task and no arguments, each return an IReadOnlyList of its
 * own query model.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IPneumaticoQuery
{
    IReadOnlyList<CategoriaPneumaticoQueryModel> CategoriePneumatico();

    IReadOnlyList<DestinazionePneumaticoSmontatoQueryModel> DestinazioniPneumaticoSmontato();

    IReadOnlyList<TipoCerchioQueryModel> TipiCerchio();
}
