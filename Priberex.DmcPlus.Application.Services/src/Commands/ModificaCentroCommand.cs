namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Changes the data of the centre with the given Id; the fields are those of CreaCentroCommand.
/// </summary>
public class ModificaCentroCommand : CreaCentroCommand
{
    public Guid Id { get; set; }
}
