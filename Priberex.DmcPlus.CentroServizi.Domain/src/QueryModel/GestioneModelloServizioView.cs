/*
 * Read model of a service model for management screens: category, code, price and the centres that
 * use it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class GestioneModelloServizioView
{
    public GestioneModelloServizioView()
    {
    }

    public Identity Id { get; init; } = Identity.Empty;

    /// <summary>
    /// Defaults to ServiziPneumatici when not set.
    /// </summary>
    public CategoriaLavoro CategoriaLavoro { get; init; } = CategoriaLavoro.ServiziPneumatici;

    public string Codice { get; init; } = string.Empty;

    public string Nome { get; init; } = string.Empty;

    public string Descrizione { get; init; } = string.Empty;

    public Guid? IdCentro { get; init; }

    /// <summary>
    /// Nullable, so a model can have no unit price.
    /// </summary>
    public decimal? PrezzoUnitario { get; init; }

    public bool CambioStagionale { get; init; }

    /// <summary>
    /// Stored separately from IdsCentriUtilizzatori; the two are not kept in step here.
    /// </summary>
    public int NumeroCentriUtilizzatori { get; init; }

    public List<Guid> IdsCentriUtilizzatori { get; init; } = [];
}
