/*
 * Holds one check result: an untyped Valore with an optional unit, its TipoEsito and optional
 * EsitoNegativo details.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class EsitoControlloMasterCheckQueryModel
{
    public object? Valore { get; set; }
    public TipoEsitoControlloMasterCheckQueryModel TipoEsito { get; set; }
    public EsitoNegativoControlloMasterCheckQueryModel? EsitoNegativo { get; set; }
    public string? UnitaMisura { get; set; }
}
