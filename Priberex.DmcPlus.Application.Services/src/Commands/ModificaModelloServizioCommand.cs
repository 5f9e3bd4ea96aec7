/*
 * Bundles the replacement fields for item Id into one immutable record that is compared by value.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaModelloServizioCommand(Guid Id, string CodiceCategoriaLavoro, string Codice, string Nome, string Descrizione, decimal? PrezzoUnitario, bool CambioStagionale);
