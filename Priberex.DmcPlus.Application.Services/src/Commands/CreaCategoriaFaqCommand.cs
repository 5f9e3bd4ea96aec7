/*
 * Command with the name, background colour and text colour for a new FAQ category.
 */
namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record CreaCategoriaFaqCommand(string Nome, string ColoreSfondo, string ColoreTesto);
}
