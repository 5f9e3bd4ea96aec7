/*
 * Immutable list row record; only IdCentro is nullable, and all other fields are required.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ListaModelliControlliQueryModel(
    Guid Id,
    Guid? IdCentro,
    string Codice,
    string Nome,
    string Tipo,
    string Stato,
    int NumeroTemplateMasterCheckUtilizzatori);
