/*
 * Read model of a check model for management screens, with state, type, owning centre and the
 * templates that use it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class GestioneModelloControlloView
{
    public GestioneModelloControlloView()
    {
    }

    public Identity Id { get; init; } = Identity.Empty;

    public string Codice { get; init; } = string.Empty;

    public string Nome { get; init; } = string.Empty;

    public string Testo { get; init; } = string.Empty;

    /// <summary>
    /// Unless set, the state defaults to Attivo and the type below defaults to Custom.
    /// </summary>
    public StatoModelloControlloMasterCheck Stato { get; init; } = StatoModelloControlloMasterCheck.Attivo;

    public TipoModelloControlloMasterCheck Tipo { get; init; } = TipoModelloControlloMasterCheck.Custom;

    /// <summary>
    /// Nullable Guid, so the model can have no owning centre.
    /// </summary>
    public Guid? IdCentro { get; init; }

    /// <summary>
    /// No initializer, so this stays null unless set.
    /// </summary>
    public string CodiceCentro { get; init; }

    public bool NonModificabile { get; init; }

    /// <summary>
    /// Stored independently of the id list below; nothing here keeps the count and the list in
    /// step.
    /// </summary>
    public int NumeroTemplateMasterCheckUtilizzatori { get; init; }

    public List<Guid> IdsTemplateMasterCheckUtilizzatori { get; init; } = [];
}
