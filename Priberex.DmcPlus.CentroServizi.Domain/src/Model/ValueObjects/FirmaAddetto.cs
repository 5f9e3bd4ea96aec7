/*
 * Captures who signed a step and when: the worker's identity, name, surname and role, copied at
 * signing time, plus a local date-time. Internal factories build it from an Addetto, stamping
 * either the current moment or a given one. NuovoEsecutore swaps the signer while keeping the
 * original timestamp.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class FirmaAddetto : ValueObject<FirmaAddetto>
{
    [JsonInclude] public Identity IdAddetto { get; private set; }
    [JsonInclude] public string NomeAddetto { get; private set; }
    [JsonInclude] public string CognomeAddetto { get; private set; }
    [JsonInclude] public RuoloAddetto RuoloAddetto { get; private set; }
    
    [JsonInclude] public LocalDateTime Data { get; private set; }
	
    [Obsolete]
    public FirmaAddetto(Identity idAddetto, string nomeAddetto, string cognomeAddetto, RuoloAddetto ruoloAddetto, LocalDateTime data)
    {
        IdAddetto = idAddetto;
        NomeAddetto = nomeAddetto;
        CognomeAddetto = cognomeAddetto;
        RuoloAddetto = ruoloAddetto;
        Data = data;
    }
	
    internal static FirmaAddetto Firma(Addetto addetto)
    {
        // DateTime.Now reads the machine's local clock, so the stored LocalDateTime carries no
        // offset or time zone.
        var dataCorrente = LocalDateTime.FromDateTime(DateTime.Now);
        return new FirmaAddetto(addetto.Id, addetto.Nome, addetto.Cognome, addetto.Ruolo, dataCorrente);
    }

    internal static FirmaAddetto Firma(
        Addetto addetto, 
        LocalDateTime dateTime)
    =>
        new(addetto.Id, addetto.Nome, addetto.Cognome, addetto.Ruolo, dateTime);
    
    
    /// <summary>
    /// The new signature shows a different worker but the same moment as this one.
    /// </summary>
    internal FirmaAddetto NuovoEsecutore(Addetto addetto)
    {
        return new FirmaAddetto(addetto.Id, addetto.Nome, addetto.Cognome, addetto.Ruolo, this.Data);
    }
}
