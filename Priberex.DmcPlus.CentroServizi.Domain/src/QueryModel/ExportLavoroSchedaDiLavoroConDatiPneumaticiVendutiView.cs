/*
 * Export row for one work item of a scheda di lavoro, joined with data on the tyre sold for it.
 * The work-item part is init-only and defaults to empty strings, Identity.Empty or Nothing. The
 * tyre part has setters, so it can be filled in after the row is built.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView
{
	public Identity Id { get; init; } = Identity.Empty;
	public string TipoLavoro { get; init; } = string.Empty;
	public Identity IdSchedaDiLavoro { get; init; } = Identity.Empty;
	/// <summary>
	/// Optional values use Maybe, starting as Nothing rather than null, so an unfilled row holds no
	/// null in these fields.
	/// </summary>
	public Maybe<int> NumeroRigaErp { get; init; } = new Nothing<int>();
	public string Categoria { get; init; } = string.Empty;
	public Maybe<string> CategoriaErp { get; init; } = new Nothing<string>();
	public Maybe<CodiceEsterno> CodiceArticolo { get; init; } = new Nothing<CodiceEsterno>();
	public Maybe<Identity> IdAddettoAssegnato { get; init; } = new Nothing<Identity>();
	public string AddettoAssegnato { get; init; } = string.Empty;
	public Maybe<Note> Commento { get; init; } = new Nothing<Note>();
	public string Descrizione { get; init; } = string.Empty;
	public Maybe<Quantita> Quantita { get; init; } = new Nothing<Quantita>();
	/// <summary>
	/// Prices are nullable decimals, so a missing price stays null instead of reading as zero.
	/// </summary>
	public decimal? PrezzoUnitario { get; init; }
	public decimal? PrezzoComplessivo { get; init; }
	public bool Eseguito { get; init; }
	public LocalDateTime? DataEsecuzione { get; init; }
	public string AddettoEsecuzione { get; init; } = string.Empty;

	/// <summary>
	/// Tyre category starts as NonImpostata, while brand, model, Cai, size, load and speed fields
	/// stay null until assigned.
	/// </summary>
	public CategoriaPneumatico CategoriaPneumatico { get; set; } = CategoriaPneumatico.NonImpostata;
	public string Marca { get; set; }
	public string Modello { get; set; }
	public string Cai { get; set; }
	public int? Larghezza { get; set; }
	public int? Rapporto { get; set; }
	public int? Diametro { get; set; }
	public int? IndiceCarico { get; set; }
	public string IndiceVelocita { get; set; }
}
