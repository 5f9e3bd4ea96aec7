/*
 * Declares three asynchronous overloads that create a SchedaDiLavoro. Each needs a Centro, a
 * Cliente and a TemplateMasterCheck, and the later overloads add an Addetto and then a Veicolo.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ISchedaDiLavoroFactory
{
    /// <summary>
    /// origineErp defaults to false in all three overloads, so callers can leave it out.
    /// </summary>
    Task<SchedaDiLavoro> CreaAsync(
        Centro centro,
        Cliente cliente,
        TemplateMasterCheck templateMasterCheck,
        bool origineErp = false
    );

    Task<SchedaDiLavoro> CreaAsync(
        Centro centro,
        Cliente cliente,
        Addetto addetto,
        TemplateMasterCheck templateMasterCheck,
        bool origineErp = false
    );

    Task<SchedaDiLavoro> CreaAsync(
        Centro centro,
        Veicolo veicolo,
        Cliente cliente,
        Addetto addetto,
        TemplateMasterCheck templateMasterCheck,
        bool origineErp = false
    );
}
