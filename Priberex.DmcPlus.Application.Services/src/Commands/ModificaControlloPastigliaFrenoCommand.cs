/*
 * Plain settable data for a brake pad result; Valore may stay null, and ListaFoto starts empty.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaControlloPastigliaFrenoCommand
{
    public Guid Id { get; set; }
    public int? Valore { get; set; }
    public string TipoEsito { get; set; }
    public string Commento { get; set; }
    public List<Guid> ListaFoto { get; set; } = new List<Guid>();
}
