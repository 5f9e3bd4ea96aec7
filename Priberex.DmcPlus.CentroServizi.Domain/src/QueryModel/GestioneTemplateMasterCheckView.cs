/*
 * Read model of a check template for management screens, listing the centres that use it and those
 * that use it as their default.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class GestioneTemplateMasterCheckView
{
    public GestioneTemplateMasterCheckView()
    {
    }

    public Identity Id { get; init; } = Identity.Empty;

    public string Codice { get; init; } = string.Empty;

    public string Nome { get; init; } = string.Empty;

    /// <summary>
    /// Defaults to Attivo when not set.
    /// </summary>
    public StatoTemplateMasterCheck Stato { get; init; } = StatoTemplateMasterCheck.Attivo;

    public Guid? IdCentro { get; init; }

    /// <summary>
    /// No initializer, so this stays null unless set.
    /// </summary>
    public string CodiceCentro { get; init; }

    /// <summary>
    /// Each count is stored alongside its matching list rather than derived from it, so both must
    /// be filled together.
    /// </summary>
    public int NumeroCentriUtilizzatori { get; init; }

    public List<Guid> IdsCentriUtilizzatori { get; init; } = [];

    public List<string> CodiciCentriUtilizzatori { get; init; } = [];

    public int NumeroCentriUtilizzanoComePredefinito { get; init; }

    public List<Guid> IdsCentriUtilizzanoComePredefinito { get; init; } = [];
}
