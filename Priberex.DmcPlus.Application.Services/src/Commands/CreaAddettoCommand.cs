namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Creates a staff member in the centre of the current user; Ruolo is the code of the role.
/// </summary>
public class CreaAddettoCommand
{
    public string Nome { get; set; }

    public string Cognome { get; set; }

    public string Ruolo { get; set; }
}
