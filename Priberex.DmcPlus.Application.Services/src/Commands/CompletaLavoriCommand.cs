namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Carries only the Id of the work sheet whose jobs are completed.
/// </summary>
public class CompletaLavoriCommand
{
    public Guid Id { get; set; }
}
