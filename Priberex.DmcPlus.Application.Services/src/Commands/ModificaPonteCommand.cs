/*
 * Plain data carrier holding an Id and two strings, Nome and Stato.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaPonteCommand
    {
        public Guid Id { get; set; }

        public string Nome { get; set; }

        public string Stato { get; set; }
    }
}
