/*
 * Data holder of three nullable strings, none validated or defaulted here.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaProprietaCommand
{
    public string? CodiceProprieta { get; set; }
    public string? RagioneSociale { get; set; }
    public string? PartitaIva { get; set; }
}
