namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// User authenticated by the external sign-in service, with the centre selected and the operator
/// of that centre; the claims of the session are built from it.
/// </summary>
public class UtenteEsterno
{
    public string Username { get; }
    public ProfiloUtenteEsterno Profilo { get; }
    public CentroUtenteEsterno CentroSelezionato { get; }
    public AddettoOperatore Addetto { get; }

    public UtenteEsterno(string username, ProfiloUtenteEsterno profilo, CentroUtenteEsterno centroSelezionato, AddettoOperatore addetto)
    {
        Username = username;
        Profilo = profilo;
        CentroSelezionato = centroSelezionato;
        Addetto = addetto;
    }
}
