/*
 * Plain mutable class: a Guid and four strings; unset strings stay null.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaAddettoCommand
{
    public Guid Id { get; set; }
  
    public string Nome { get; set; }
   
    public string Cognome { get; set; }

    public string Ruolo { get; set; }

    public string Stato { get; set; }
}
