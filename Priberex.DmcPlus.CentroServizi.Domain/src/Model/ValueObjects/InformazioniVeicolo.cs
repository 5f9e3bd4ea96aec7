using NodaTime;
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Vehicle details held by a service record; every change returns a new instance instead of
/// mutating this one.
/// </summary>
public class InformazioniVeicolo : ValueObject<InformazioniVeicolo>
{
    [JsonInclude]
    public Maybe<string> Marca { get; private set; }
    [JsonInclude]
    public Maybe<string> Modello { get; private set; }
    /// <summary>
    /// In alcuni casi non possiamo inferire la tipologia di alimentazione dalla motorizzazione (specie per le moto)
    /// </summary>
    [JsonInclude]
    public Maybe<Identity> IdTipoAlimentazione { get; private set; } = new Nothing<Identity>();
    /// <summary>
    /// Backward compatibility
    /// </summary>
    [JsonInclude]
    public Maybe<string> Alimentazione { get; private set; } = new Nothing<string>();
    [JsonInclude]
    public Maybe<string> Motorizzazione { get; private set; }
    [JsonInclude]
    public Maybe<string> NumeroTelaio { get; private set; }
    [JsonInclude]
    public Maybe<int> Cilindrata { get; private set; }
    [JsonInclude]
    public Maybe<YearMonth> DataProssimaRevisione { get; private set; }
    [JsonInclude]
    public Maybe<Kilometri> KilometriAttuali { get; private set; }
    [JsonInclude]
    public Maybe<YearMonth> DataImmatricolazione { get; private set; }
    /// <summary>
    /// Backward compatibility
    /// </summary>
    [JsonInclude]
    public Maybe<bool> RichiamiPerLeInversioni { get; private set; } = new Nothing<bool>();
    /// <summary>
    /// Backward compatibility
    /// </summary>
    [JsonInclude]
    public Maybe<bool> ValvoleElettronicheTpms { get; private set; } = new Nothing<bool>();
    /// <summary>
    /// Backward compatibility
    /// </summary>
    [JsonInclude]
    public PosizioneBulloneAntifurto PosizioneBulloneAntifurto { get; private set; } = PosizioneBulloneAntifurto.NonApplicabile;
    /// <summary>
    /// Backward compatibility
    /// </summary>
    [JsonInclude]
    public LivelloConsumoPneumaticiFreni LivelloConsumoPneumaticiFreni { get; private set; } = LivelloConsumoPneumaticiFreni.Medio;
    [JsonInclude]
    public Maybe<Kilometri> KilometriPercorrenzaAnnui { get; private set; }
    [JsonInclude]
    public Maybe<IntervalloTagliando> IntervalloTagliando { get; private set; }

    /// <summary>
    /// Every argument is stored as given, including Nothing, so callers must pass the current value
    /// of any field they want to keep.
    /// </summary>
    public InformazioniVeicolo(Maybe<Identity> idTipoAlimentazione, Maybe<string> marca, Maybe<string> modello, Maybe<string> motorizzazione,
        Maybe<string> numeroTelaio, Maybe<int> cilindrata, Maybe<YearMonth> dataProssimaRevisione, Maybe<Kilometri> kilometriAttuali,
        Maybe<YearMonth> dataImmatricolazione, Maybe<Kilometri> kilometriPercorrenzaAnnui, Maybe<IntervalloTagliando> intervalloTagliando,
        Maybe<bool> richiamiPerLeInversioni, Maybe<bool> valvoleElettronicheTpms, PosizioneBulloneAntifurto posizioneBulloneAntifurto,
        LivelloConsumoPneumaticiFreni livelloConsumoPneumaticiFreni)
    {
        IdTipoAlimentazione = idTipoAlimentazione;
        Marca = marca;
        Modello = modello;
        Motorizzazione = motorizzazione;
        NumeroTelaio = numeroTelaio;
        Cilindrata = cilindrata;
        DataProssimaRevisione = dataProssimaRevisione;
        KilometriAttuali = kilometriAttuali;
        DataImmatricolazione = dataImmatricolazione;
        KilometriPercorrenzaAnnui = kilometriPercorrenzaAnnui;
        IntervalloTagliando = intervalloTagliando;
        RichiamiPerLeInversioni = richiamiPerLeInversioni;
        ValvoleElettronicheTpms = valvoleElettronicheTpms;
        PosizioneBulloneAntifurto = posizioneBulloneAntifurto;
        LivelloConsumoPneumaticiFreni = livelloConsumoPneumaticiFreni;
    }

    /// <summary>
    /// Copies every field except the current kilometres. Alimentazione is not a constructor
    /// argument, so the copy holds Nothing for it.
    /// </summary>
    public InformazioniVeicolo AggiornaChilometri(Kilometri chilometri)
    {
        return new InformazioniVeicolo(
            IdTipoAlimentazione,
            Marca,
            Modello,
            Motorizzazione,
            NumeroTelaio,
            Cilindrata,
            DataProssimaRevisione,
            chilometri.ToMaybe(),
            DataImmatricolazione,
            KilometriPercorrenzaAnnui,
            IntervalloTagliando,
            RichiamiPerLeInversioni,
            ValvoleElettronicheTpms,
            PosizioneBulloneAntifurto,
            LivelloConsumoPneumaticiFreni);
    }

    /// <summary>
    /// Full replacement: a Nothing argument clears the matching field, unlike
    /// AggiornaSenzaReimpostareValoriVuoti.
    /// </summary>
    internal InformazioniVeicolo Aggiorna(
        Maybe<Identity> idTipoAlimentazione,
        Maybe<string> marca,
        Maybe<string> modello,
        Maybe<string> motorizzazione,
        Maybe<string> numeroTelaio,
        Maybe<int> cilindrata,
        Maybe<YearMonth> dataProssimaRevisione,
        Maybe<Kilometri> kilometriAttuali,
        Maybe<YearMonth> dataImmatricolazione,
        Maybe<Kilometri> kilometriPercorrenzaAnnui,
        Maybe<IntervalloTagliando> intervalloTagliando,
        Maybe<bool> richiamiPerLeInversioni,
        Maybe<bool> valvoleElettronicheTpms,
        PosizioneBulloneAntifurto posizioneBulloneAntifurto,
        LivelloConsumoPneumaticiFreni livelloConsumoPneumaticiFreni)
    {
        return new InformazioniVeicolo(
            idTipoAlimentazione,
            marca,
            modello,
            motorizzazione,
            numeroTelaio,
            cilindrata,
            dataProssimaRevisione,
            kilometriAttuali,
            dataImmatricolazione,
            kilometriPercorrenzaAnnui,
            intervalloTagliando,
            richiamiPerLeInversioni,
            valvoleElettronicheTpms,
            posizioneBulloneAntifurto,
            livelloConsumoPneumaticiFreni);
    }

    /// <summary>
    /// Every optional field keeps its current value when the argument is Nothing.
    /// </summary>
    internal InformazioniVeicolo AggiornaSenzaReimpostareValoriVuoti(Maybe<Identity> idTipoAlimentazione, Maybe<string> alimentazione, Maybe<string> marca, Maybe<string> modello, Maybe<string> motorizzazione, Maybe<string> numeroTelaio, Maybe<int> cilindrata, Maybe<YearMonth> dataProssimaRevisione, Maybe<Kilometri> kilometriAttuali, Maybe<YearMonth> dataImmatricolazione, Maybe<Kilometri> kilometriPercorrenzaAnnui, Maybe<IntervalloTagliando> intervalloTagliando, Maybe<bool> richiamiPerLeInversioni, Maybe<bool> valvoleElettronicheTpms, PosizioneBulloneAntifurto posizioneBulloneAntifurto, LivelloConsumoPneumaticiFreni livelloConsumoPneumaticiFreni)
    {
        return new InformazioniVeicolo(
                idTipoAlimentazione is Nothing<Identity> ? IdTipoAlimentazione : idTipoAlimentazione,
                marca is Nothing<string> ? Marca : marca,
                modello is Nothing<string> ? Modello : modello,
                motorizzazione is Nothing<string> ? Motorizzazione : motorizzazione,
                numeroTelaio is Nothing<string> ? NumeroTelaio : numeroTelaio,
                cilindrata is Nothing<int> ? Cilindrata : cilindrata,
                dataProssimaRevisione is Nothing<YearMonth> ? DataProssimaRevisione : dataProssimaRevisione,
                kilometriAttuali is Nothing<Kilometri> ? KilometriAttuali : kilometriAttuali,
                dataImmatricolazione is Nothing<YearMonth> ? DataImmatricolazione : dataImmatricolazione,
                kilometriPercorrenzaAnnui is Nothing<Kilometri>
                    ? KilometriPercorrenzaAnnui
                    : kilometriPercorrenzaAnnui,
                intervalloTagliando is Nothing<IntervalloTagliando> ? IntervalloTagliando : intervalloTagliando,
                richiamiPerLeInversioni is Nothing<bool>
                    ? RichiamiPerLeInversioni
                    : richiamiPerLeInversioni,
                valvoleElettronicheTpms is Nothing<bool> ? ValvoleElettronicheTpms : valvoleElettronicheTpms,
                posizioneBulloneAntifurto,
                livelloConsumoPneumaticiFreni)
        {
            Alimentazione = alimentazione is Nothing<string> ? Alimentazione : alimentazione
        };
    }
}
