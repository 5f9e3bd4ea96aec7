namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// A centre the externally authenticated user may pick after sign-in.
/// </summary>
public class CentroUtenteEsterno
{
    public string RagioneSociale { get; }
    public string CodiceCentro { get; }

    /// <summary>
    /// Street and house number, as "Indirizzo NumeroCivico".
    /// </summary>
    public string Indirizzo { get; }
    public string Comune { get; }

    public CentroUtenteEsterno(string ragioneSociale, string codiceCentro, string indirizzo, string comune)
    {
        RagioneSociale = ragioneSociale;
        CodiceCentro = codiceCentro;
        Indirizzo = indirizzo;
        Comune = comune;
    }
}
