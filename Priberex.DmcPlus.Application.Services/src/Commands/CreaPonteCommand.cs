/*
 * Single-field data holder; Nome stays null unless a caller sets it.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaPonteCommand
{
    public string? Nome { get; set; }
}
