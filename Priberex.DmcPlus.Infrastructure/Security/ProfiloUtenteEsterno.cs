namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// Profile code sent by the external sign-in service. The codes are those of the domain's
/// ProfiloUtente.
/// </summary>
public class ProfiloUtenteEsterno
{
    public static ProfiloUtenteEsterno Amministratore => new("AMMINISTRATORE", "Amministratore");
    public static ProfiloUtenteEsterno Consulente => new("CONSULENTE", "Consulente");
    public static ProfiloUtenteEsterno Personale => new("PERSONALE", "Personale");
    public static ProfiloUtenteEsterno Affiliato => new("AFFILIATO", "Affiliato");

    public string Codice { get; }
    public string Descrizione { get; }

    private ProfiloUtenteEsterno(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Case-insensitive; an unknown code throws NotSupportedException, so the sign-in fails.
    /// </summary>
    public static ProfiloUtenteEsterno ParseCodice(string codice)
    {
        foreach (var profilo in new[] { Amministratore, Consulente, Personale, Affiliato })
        {
            if (profilo.Codice.Equals(codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return profilo;
            }
        }

        throw new NotSupportedException($"Profilo utente esterno non riconosciuto: {codice}");
    }

    public override string ToString() => Descrizione;
}
