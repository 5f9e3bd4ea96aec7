using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Appuntamento di una scheda di lavoro: data e ora di arrivo del veicolo, restituzione prevista,
/// addetto e ponte assegnati e accettazione del cliente.
/// </summary>
public class Appuntamento : ValueObject<Appuntamento>
{
    [JsonInclude] public LocalDate DataAppuntamento { get; private set; }

    [JsonInclude] public Maybe<LocalTime> OraAppuntamento { get; private set; } = new Nothing<LocalTime>();

    [JsonInclude] public Maybe<LocalDate> DataRestituzione { get; private set; } = new Nothing<LocalDate>();

    [JsonInclude] public Maybe<LocalTime> OraRestituzione { get; private set; } = new Nothing<LocalTime>();

    [JsonInclude] public Maybe<Identity> IdAddettoAssegnato { get; private set; } = new Nothing<Identity>();

    [JsonInclude] public Maybe<Identity> IdPonteAssegnato { get; private set; } = new Nothing<Identity>();

    [JsonInclude] public Maybe<TipoAccettazioneCliente> AccettazioneCliente { get; private set; } = new Nothing<TipoAccettazioneCliente>();

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public Appuntamento()
    {
    }

    /// <summary>
    /// Only date and time: no return date, nobody assigned, no customer acceptance.
    /// </summary>
    public Appuntamento(LocalDate dataAppuntamento, Maybe<LocalTime> oraAppuntamento)
    {
        DataAppuntamento = dataAppuntamento;
        OraAppuntamento = oraAppuntamento;
    }

    public Appuntamento(LocalDate dataAppuntamento, Maybe<LocalTime> oraAppuntamento, Maybe<LocalDate> dataRestituzione,
        Maybe<LocalTime> oraRestituzione, Maybe<Identity> idAddettoAssegnato, Maybe<Identity> idPonteAssegnato,
        Maybe<TipoAccettazioneCliente> accettazioneCliente) : this(dataAppuntamento, oraAppuntamento)
    {
        DataRestituzione = dataRestituzione;
        OraRestituzione = oraRestituzione;
        IdAddettoAssegnato = idAddettoAssegnato;
        IdPonteAssegnato = idPonteAssegnato;
        AccettazioneCliente = accettazioneCliente;
    }

    /// <summary>
    /// Takes every field of the new appointment, but keeps the staff member already assigned to this
    /// one; the new appointment's staff member is used only when none was assigned.
    /// </summary>
    public Appuntamento UnisciPreservandoAddettoAssegnato(Appuntamento nuovo) =>
        new(nuovo.DataAppuntamento, nuovo.OraAppuntamento, nuovo.DataRestituzione, nuovo.OraRestituzione,
            IdAddettoAssegnato.Else(() => nuovo.IdAddettoAssegnato), nuovo.IdPonteAssegnato, nuovo.AccettazioneCliente);
}
