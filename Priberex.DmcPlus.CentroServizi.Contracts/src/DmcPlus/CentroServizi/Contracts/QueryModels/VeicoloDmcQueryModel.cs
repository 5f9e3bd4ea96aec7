/*
 * Read model of a vehicle with its owning customer, registration and technical data, mileage
 * figures, manager and driver records, and a tyre and brake wear level given both as a number and
 * as a description. Required strings and nested models start null through default! and must be
 * assigned before use, while optional facts are nullable so that an absent value stays distinct
 * from zero or false.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class VeicoloDmcQueryModel
{
	public Identificativo Identificativo { get; set; } = default!;
	public ClienteDmcQueryModel Cliente { get; set; } = default!;
	public DateTime DataUltimaModifica { get; set; }
	public string CodiceCentro { get; set; } = default!;
	public string Targa { get; set; } = default!;

	public string? Alimentazione { get; set; }
	public string TipoVeicolo { get; set; } = default!;
	public string Marca { get; set; } = default!;
	public string Modello { get; set; } = default!;
	public string? Motorizzazione { get; set; }
	public string? NumeroTelaio { get; set; }
	public int? Cilindrata { get; set; }
	public DateTime? DataImmatricolazione { get; set; }
	public DateTime? DataProssimaRevisione { get; set; }

	public int? Km { get; set; }
	public int? KmPercorrenzaAnnui { get; set; }
	public int? KmIntervalloTagliando { get; set; }

	public AnagraficaGestore? Gestore { get; set; }
	public AnagraficaPersona? Driver { get; set; }

	public bool? RichiamoPerInversione { get; set; }
	public int? LivelloConsumoPneumaticiFreniValore { get; set; }
	public string? LivelloConsumoPneumaticiFreniDescrizione { get; set; }
}
