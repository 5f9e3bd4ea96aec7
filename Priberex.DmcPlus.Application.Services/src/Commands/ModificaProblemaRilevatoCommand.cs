/*
 * Plain data carrier pairing an Id with a string Risposta.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaProblemaRilevatoCommand
    {
        public Guid Id { get; set; }

        public string Risposta { get; set; }
    }
}
