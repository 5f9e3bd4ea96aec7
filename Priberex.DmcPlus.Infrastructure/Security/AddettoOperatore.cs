namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// The operator (Addetto) of the selected centre on whose behalf the external user works.
/// </summary>
public class AddettoOperatore
{
    public Guid Id { get; }
    public string Nome { get; }
    public string Cognome { get; }
    public string CodiceRuolo { get; }
    public string DescrizioneRuolo { get; }

    public AddettoOperatore(Guid id, string nome, string cognome, string codiceRuolo, string descrizioneRuolo)
    {
        Id = id;
        Nome = nome;
        Cognome = cognome;
        CodiceRuolo = codiceRuolo;
        DescrizioneRuolo = descrizioneRuolo;
    }
}
