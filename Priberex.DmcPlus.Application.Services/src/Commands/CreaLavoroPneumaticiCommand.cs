namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto che rappresenta il comando utilizzato per creare un oggetto di tipo Lavoro Pneumatici
/// </summary>
/// <param name="IdSchedaDiLavoro">L'id della Scheda di lavoro relativa</param>
/// <param name="IdMarca">L'id della Marca di Pneumatici</param>
/// <param name="Modello">Il modello degli pneumatici</param>
/// <param name="Cai">Il codice Cai degli pneumatici</param>
/// <param name="CodiceCategoria">Il codice categoria degli pneumatici</param>
/// <param name="Larghezza">La larghezza degli pneumatici</param>
/// <param name="Rapporto">Il rapporto di spalla dello pneumatico</param>
/// <param name="Diametro">Il diametro dello pneumatico</param>
/// <param name="IndiceCarico">L'indice di carico dello pneumatico</param>
/// <param name="ValoreIndiceVelocita">L'indice di velocità dello pneumatico</param>
/// <param name="Commento">Il commento del lavoro pneumatici</param>
/// <param name="PrezzoUnitario">Il prezzo unitario del lavoro pneumatici</param>
/// <param name="Quantita">La quantita' del lavoro pneumatici</param>
/// <param name="IdAddetto">L'id dell'addetto relativo al lavoro pneumatici</param>
/// <param name="IdPonte">L'id del ponte relativo al lavoro pneumatici</param>
public record CreaLavoroPneumaticiCommand(
    Guid IdSchedaDiLavoro,
    Guid IdMarca,
    string? Modello,
    string? Cai,
    string? CodiceCategoria,
    int? Larghezza,
    int? Rapporto,
    int? Diametro,
    int? IndiceCarico,
    string? ValoreIndiceVelocita,
    string? Commento,
    decimal? PrezzoUnitario,
    int Quantita,
    Guid? IdAddetto,
    Guid? IdPonte);
