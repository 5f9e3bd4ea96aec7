/*
 * Mutable class keyed by a Guid; its nullable bools, NodaTime YearMonth and int can stay null,
 * while the plain int defaults to zero.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaAnalisiVeicoloCommand
{
    public Guid IdSchedaDiLavoro { get; set; }

    public bool? ClienteConDoppioTreno { get; set; }

    public bool? ValvoleElettronicheTpms { get; set; }

    public string BulloneAntifurto { get; set; }

    public int ConsumoPneumaticiFreni { get; set; }

    public YearMonth? DataProssimaRevisione { get; set; }

    public int? KilometriAttuali { get; set; }
}
