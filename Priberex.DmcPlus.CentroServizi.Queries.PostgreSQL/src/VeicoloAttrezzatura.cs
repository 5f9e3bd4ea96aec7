using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

/// <summary>
/// Tyre positions a vehicle type is fitted with, in the order of
/// PosizionePneumatico.ValoriPossibiliPerTipoVeicolo: the front ones first, then the rear ones.
/// </summary>
public class VeicoloAttrezzatura
{
    public VeicoloAttrezzatura(TipoVeicolo tipoVeicolo)
        : this(PosizionePneumatico.ValoriPossibiliPerTipoVeicolo(tipoVeicolo))
    {
    }

    public VeicoloAttrezzatura(IEnumerable<PosizionePneumatico> posizioniPneumatici)
    {
        PosizioniPneumatici = posizioniPneumatici.ToList();
    }

    public IReadOnlyList<PosizionePneumatico> PosizioniPneumatici { get; }
}

/// <summary>
/// The master check and work order in the shapes the tyre and brake helpers of MasterCheckQuery
/// read them.
/// </summary>
internal static class MasterCheckQueryEstensioni
{
    extension(MasterCheck masterCheck)
    {
        /// <summary>
        /// Checks of the tyres in use, then of the removed ones; a tyre's check is found by its id.
        /// </summary>
        public IEnumerable<ControlloPneumatico> ControlliPneumatici =>
            masterCheck.ControlloPneumatici.ControlliPneumaticiInUso.Concat(masterCheck.ControlloPneumatici.ControlliPneumaticiSmontati);

        public IEnumerable<ControlloFrenoRuota> ControlliFreniRuota => masterCheck.ControlloFreni.ControlliFreni;

        /// <summary>
        /// The master check records no emergency brake checks, so none is found.
        /// </summary>
        public IEnumerable<ControlloFrenoRuota> ControlliFreniEmergenza => Enumerable.Empty<ControlloFrenoRuota>();
    }

    extension(SchedaDiLavoro schedaDiLavoro)
    {
        /// <summary>
        /// Positions of the work order's vehicle type; none when the type is not known.
        /// </summary>
        public VeicoloAttrezzatura VeicoloAttrezzatura =>
            schedaDiLavoro.TipoVeicolo.Match(t => new VeicoloAttrezzatura(t), () => new VeicoloAttrezzatura(Enumerable.Empty<PosizionePneumatico>()));
    }
}
