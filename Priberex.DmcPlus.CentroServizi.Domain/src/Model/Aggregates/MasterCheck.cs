/*
 * Tracks the MasterCheck state for one SchedaDiLavoro: a list of check items built from templates,
 * the ControlloPneumatici, ControlloFreni and ControlloLampade sections, a kilometre-validation
 * flag and the signatures of whoever validated. The internal constructor builds the tyre section
 * from the sheet's tyres, each with unset outcomes, and creates one check item per template tuple.
 * Update methods either change one item's outcome or replace a whole section. The validation
 * methods set flags and record signatures, and the first validation signature is kept once set.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class MasterCheck : RaiseEventsAuditedAggregateRoot
{
    public Identity IdSchedaDiLavoro { get; private set; }
    /// <summary>
    /// Only the internal constructor fills this list. Callers see it read-only through Controlli,
    /// and they change an item's outcome only through UpdateControllo.
    /// </summary>
    private readonly List<ControlloMasterCheck> _controlli = new List<ControlloMasterCheck>();
    public IReadOnlyCollection<ControlloMasterCheck> Controlli => _controlli;
    public bool ChilometriValidati { get; private set; }
    /// <summary>
    /// Only CreaPneumatici and UpdateControlloPneumatici replace this empty default.
    /// </summary>
    public ControlloPneumatici ControlloPneumatici { get; private set; } = new ControlloPneumatici();
    public ControlloFreni ControlloFreni { get; private set; } = new ControlloFreni();
    public ControlloLampade ControlloLampade { get; private set; } = new ControlloLampade();
    /// <summary>
    /// Stays Nothing until ValidaChilometri is called.
    /// </summary>
    public Maybe<FirmaAddetto> FirmaValidazioneChilometri { get; private set; } = new Nothing<FirmaAddetto>();
    public bool Validato { get; private set; }
    public bool ValidatoConErrori { get; private set; }
    public Maybe<FirmaAddetto> FirmaPrimaValidazione { get; private set; } = new Nothing<FirmaAddetto>();
    public Maybe<FirmaAddetto> FirmaUltimaValidazione { get; private set; } = new Nothing<FirmaAddetto>();

    /// <summary>
    /// Sets the identity and the brake and lamp sections. The tyre section and the items are added
    /// by the constructor that chains here.
    /// </summary>
    private MasterCheck(Identity id, Identity idSchedaDiLavoro, ControlloFreni controlloFreni,
        ControlloLampade controlloLampade) : base(id)
    {
        IdSchedaDiLavoro = idSchedaDiLavoro;
        ControlloFreni = controlloFreni;
        ControlloLampade = controlloLampade;
    }

    internal MasterCheck(Identity id,
        SchedaDiLavoro schedaDiLavoro,
        ControlloFreni controlloFreni,
        ControlloLampade controlloLampade,
        IEnumerable<(ModelloControlloMasterCheck modello, int ordine, bool inWhitebox)> modelliControlli) : this(id,
        schedaDiLavoro.Id,
        controlloFreni, controlloLampade)
    {
        CreaPneumatici(schedaDiLavoro);
        // Select is lazy, and AddRange enumerates it once, so each tuple gets exactly one fresh
        // Identity. For example, three template tuples give three items with three distinct ids.
        var controlli = modelliControlli.Select(m => new ControlloMasterCheck(Identity.NewIdentity(), m.modello,
            m.ordine, m.inWhitebox));
        _controlli.AddRange(controlli);
    }

    /// <summary>
    /// Rebuilds the tyre section from scratch, so any outcomes already recorded for tyres are reset
    /// to NonImpostato.
    /// </summary>
    public void UpdatePneumatici(SchedaDiLavoro schedaDiLavoro) => CreaPneumatici(schedaDiLavoro);

    private void CreaPneumatici(SchedaDiLavoro schedaDiLavoro)
    {
        // Tyres in use and removed tyres each get a ControlloPneumatico keyed by the tyre's Id,
        // with both outcomes unset.
        var pneumaticiInUso = schedaDiLavoro.PneumaticiInUso.Select(x => new ControlloPneumatico(x.Id,
            EsitoControlloPneumatico.NonImpostato(),
            EsitoControlloPneumatico.NonImpostato()));
        var pneumaticiSmontati = schedaDiLavoro.PneumaticiSmontati.Select(x => new ControlloPneumatico(x.Id,
            EsitoControlloPneumatico.NonImpostato(),
            EsitoControlloPneumatico.NonImpostato()));

        ControlloPneumatici = new ControlloPneumatici(pneumaticiInUso, pneumaticiSmontati);
    }

    public void UpdateControllo(Identity id, EsitoControlloMasterCheck esito)
    {
        // An unknown id yields null and the call does nothing; with duplicate ids only the first
        // match is updated.
        var controllo = _controlli.FirstOrDefault(x => x.Id == id);
        controllo?.AggiornaEsito(esito);
    }

    public void UpdateControlloPneumatici(ControlloPneumatici controlloPneumatici) =>
        ControlloPneumatici = controlloPneumatici;

    public void UpdateControlloFreni(ControlloFreni controlloFreni) => ControlloFreni = controlloFreni;

    public void UpdateControlloLampade(ControlloLampade controlloLampade) => ControlloLampade = controlloLampade;

    /// <summary>
    /// Calling it again keeps the flag true and overwrites the signature with the latest addetto.
    /// </summary>
    public void ValidaChilometri(Addetto addetto)
    {
        ChilometriValidati = true;
        FirmaValidazioneChilometri = FirmaAddetto.Firma(addetto).ToMaybe();
    }

    public void ValidaMasterCheck(Addetto addetto, bool haErrori = false)
    {
        // haErrori defaults to false, so a later call without it clears a previous error flag.
        ValidatoConErrori = haErrori;
        Validato = true;
        var firma = FirmaAddetto.Firma(addetto).ToMaybe();
        FirmaUltimaValidazione = firma;
        // Only the first validation fills FirmaPrimaValidazione. If A validates and then B does,
        // the first signature is A's and the last is B's.
        FirmaPrimaValidazione.IfHasNotValueDo(() => FirmaPrimaValidazione = firma);
    }
}
