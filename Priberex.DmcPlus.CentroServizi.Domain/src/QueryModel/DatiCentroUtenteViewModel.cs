namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

/// <summary>
/// One centre a user can work in, as listed (in jsonb) by the users-with-centres view.
/// </summary>
public class DatiCentroUtenteViewModel
{
    public Guid     Id          { get; init; }
    public string   Nome        { get; init; } = string.Empty;
    public string   Codice      { get; init; } = string.Empty;
}
